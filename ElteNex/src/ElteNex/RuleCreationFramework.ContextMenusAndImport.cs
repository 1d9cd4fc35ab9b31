/*
 * Event handlers and helpers for the rule creation window, all working on the shared view model
 * rcfVM and the window's data grids. They show or hide the label column and re-split column
 * widths, validate parameters in a rebuilt RuleData, and create a dated copy of a help template in
 * the temp folder and open it in Word. They also select the right-clicked row before a context
 * menu opens, and import Excel rows into the parameter and constraint value table. Importing reads
 * the sheet, checks its column count, writes each row positionally into the table, adds a trailing
 * empty row and then runs import validation.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElteNex
{
    public partial class RuleCreationFramework
    {
        private void chkAllowLabel_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Acts only when both grids exist and each has a column whose header equals the label
            // resource name, so the FirstOrDefault calls below always find a column.
            if (grdSelectedParametersAndConstraints != null && grdSelectedParametersAndConstraints.Columns.Any(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName))
                && grdParametersAndConstraintsValues != null && grdParametersAndConstraintsValues.Columns.Any(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName)))
            {
                grdSelectedParametersAndConstraints.Columns.Where(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName)).FirstOrDefault().Visibility = System.Windows.Visibility.Visible;
                grdParametersAndConstraintsValues.Columns.Where(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName)).FirstOrDefault().Visibility = System.Windows.Visibility.Visible;
            }
            // Re-splits the container width among the columns whose headers lack "AlertValue". The
            // label column stays in the count, and one is subtracted when labels are not allowed.
            // Example: ActualWidth 601 with 5 such columns gives 600/5 = 120 each when AllowLabel
            // is true, and 600/4 = 150 when it is false.
            foreach (System.Windows.Controls.DataGridColumn col in grdSelectedParametersAndConstraints.Columns)
            {
                if (!col.Header.ToString().Contains("AlertValue") || (col.Header.ToString().Equals(Properties.Resources.LabelColumnName) && rcfVM.AllowLabel))
                    col.Width = (gridValues.ActualWidth - 1) / (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1));
            }

            // Layout is refreshed before replaying the AllowDefault handler that matches the
            // current flag, so that handler sees the new column widths.
            grdSelectedParametersAndConstraints.UpdateLayout();
            if (rcfVM.AllowDefault)
                AllowDefault_Checked(null, null);
            else
                AllowDefault_Unchecked(null, null);
        }

        /// <summary>
        /// Mirrors chkAllowLabel_Checked but collapses the label column, and does not replay the
        /// AllowDefault handlers afterwards.
        /// </summary>
        private void chkAllowLabel_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (grdSelectedParametersAndConstraints != null && grdSelectedParametersAndConstraints.Columns.Any(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName))
                && grdParametersAndConstraintsValues != null && grdParametersAndConstraintsValues.Columns.Any(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName)))
            {
                grdSelectedParametersAndConstraints.Columns.Where(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName)).FirstOrDefault().Visibility = System.Windows.Visibility.Collapsed;
                grdParametersAndConstraintsValues.Columns.Where(c => c.Header.ToString().Equals(Properties.Resources.LabelColumnName)).FirstOrDefault().Visibility = System.Windows.Visibility.Collapsed;
            }
            foreach (System.Windows.Controls.DataGridColumn col in grdSelectedParametersAndConstraints.Columns)
            {
                if (!col.Header.ToString().Contains("AlertValue") || (col.Header.ToString().Equals(Properties.Resources.LabelColumnName) && rcfVM.AllowLabel))
                    col.Width = (gridValues.ActualWidth - 1) / (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1));
            }
        }

        private void btnAllowLabelHelp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens contextual help for the label option under the "Label" topic.
            ShowContextualHelp("Label", Properties.Resources.Help_AllowLabel);
        }

        private void OnGridCellKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Marks Delete as handled so later handlers on the event route ignore it inside these
            // cells.
            if (e.Key == System.Windows.Input.Key.Delete)
                e.Handled = true;
        }

        private void hlCheckRuleFeasibility_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The dialog is modal and owned by this window, so it stays on top and blocks this
            // window until it closes.
            RuleFeasibility objCheckRuleFeasibility = new RuleFeasibility(rcfVM);
            objCheckRuleFeasibility.Owner = this;
            objCheckRuleFeasibility.ShowDialog();
        }

        /// <summary>
        /// Validates parameters used in constraints expressions and additional info expressions.
        /// </summary>
        /// <param name="oErrMsg">Invalid parameters names error message.</param>
        private bool ValidateSecondStageParameters(ref string oErrMsg)
        {
            // Builds a standalone RuleData from the view model's parameters, constraints, filter
            // parameters and additional info parameters. Each entry is copied into a new object,
            // so validation works on its own objects.
            RuleData ruleData = new RuleData();
            DFXRuleParameter ruleParameter = new DFXRuleParameter();
            foreach (DFXParameterExpression ruleExpression in rcfVM.Parameters)
            {
                ruleParameter.Expressions.Add(new DFXParameterExpression { ParamName = ruleExpression.ParamName, ParamExpression = ruleExpression.ParamExpression, Validate = ruleExpression.Validate });
            }

            foreach (DFXConstraintData constraint in rcfVM.SelectedConstraints)
            {
                ruleParameter.Constraints.Add(new DFXParameterConstraint { Name = constraint.ConstraintName, ParamExp = constraint.ConstraintExpression, Status = constraint.Status });
            }
            foreach (DFXFilterParameter filter in rcfVM.FilterParameters)
            {
                ruleParameter.FilterParams.Add(new DFXFilterParameter { Status = filter.Status, ParamExpression = filter.ParamExpression });
            }
            foreach (DFXAdditionalInfoParam additionalinfo in rcfVM.AdditionalInfoParameters)
            {
                ruleParameter.AdditionalInfoParams.Add(new DFXAdditionalInfoParam { Status = additionalinfo.Status, ParamName = additionalinfo.ParamName, ParamExpression = additionalinfo.ParamExpression });
            }
            // The single DFXRuleParameter holding all four collections is added before
            // CollectRuleData receives ruleData by reference.
            ruleData.RuleParameters.Add(ruleParameter);
            rcfVM.CollectRuleData(ref ruleData);
            // The value returned is whatever IsValidParametersUsed returns, and oErrMsg receives
            // its message.
            return GUIApp.IsValidParametersUsed(ruleData, ref oErrMsg);
        }

        private void cbHelpOptions_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The button caption mirrors the chosen option's text, and that caption then decides
            // which action runs below.
            btnBrowse.Content = (cbHelpOptions.SelectedValue as System.Windows.Controls.ComboBoxItem).Content.ToString();
            // While the window is still launching, only the caption is updated and no browse or
            // edit action starts.
            if (!UILaunchInProgress)
            {
                if (btnBrowse.Content.ToString().Equals("Browse..."))
                {
                    BrowseHelpFile();
                }
                else if (btnBrowse.Content.ToString().Equals("Edit"))
                {
                    if (string.IsNullOrEmpty(rcfVM.RuleName))
                        System.Windows.MessageBox.Show("Please enter rule name before editing rule help file.", Title, System.Windows.MessageBoxButton.OK);
                    else
                        EditHelpFile(false);
                }
            }
        }

        /// <summary>
        /// Returns true when a help file path is available or was just created. silentCreation
        /// suppresses every message box and also stops Word from being opened, so callers can
        /// create the file without any UI.
        /// </summary>
        private bool EditHelpFile(bool silentCreation)
        {
            try
            {
                string sHelpFilePath = string.Empty;
                // The placeholder text means no help file has been chosen yet. In that case a
                // fresh copy of the template is generated.
                if (rcfVM.HelpFilePath != "Rule help html path...")
                {
                    sHelpFilePath = rcfVM.HelpFilePath;
                }
                else
                {
                    // Copy Help File to a Temp Folder and add a Datetime in its file name
                    string sDate = System.DateTime.Now.ToString(@"yyyyMMddHHmmss");
                    // The template and its images folder are located relative to the executing
                    // assembly's directory.
                    string sAssemblyDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    string sSourceFile = sAssemblyDirectory + @"\lang\English\UserGuide\RuleHelp.html";
                    string sSourceImagesFolder = sAssemblyDirectory + @"\lang\English\UserGuide\RuleHelp_files";
                    string sTempRuleHelpFolder = System.IO.Path.GetTempPath() + "VRM";
                    // Copies are named "RuleHelp" followed by the 14-digit timestamp, which is the
                    // exact layout DeleteOldFilesFromTemp parses.
                    string sDestinationFile = System.IO.Path.GetTempPath() + "VRM\\RuleHelp" + sDate + ".html";
                    string sDestinationImagesFolder = System.IO.Path.GetTempPath() + "VRM\\RuleHelp" + sDate + "_files";
                    if (System.IO.File.Exists(sSourceFile))
                    {
                        if (!System.IO.Directory.Exists(sTempRuleHelpFolder))
                            System.IO.Directory.CreateDirectory(sTempRuleHelpFolder);
                        else
                            DeleteOldFilesFromTemp(sTempRuleHelpFolder);
                        if (!System.IO.Directory.Exists(sDestinationImagesFolder))
                            System.IO.Directory.CreateDirectory(sDestinationImagesFolder);
                        System.IO.File.Copy(sSourceFile, sDestinationFile);
                        DataUtilities.CopyFilesRecursively(sSourceImagesFolder, sDestinationImagesFolder);
                        // Storing the new path means later calls take the first branch and reopen
                        // this copy instead of generating another.
                        rcfVM.HelpFilePath = sDestinationFile;
                        sHelpFilePath = sDestinationFile;

                        // Replace <Rule Name> text with current rule name
                        string fileContent = System.IO.File.ReadAllText(sDestinationFile);
                        if (!string.IsNullOrEmpty(rcfVM.RuleName))
                            fileContent = fileContent.Replace("&lt;Rule Name&gt;", rcfVM.RuleName);
                        // Image links are repointed at the renamed images folder; otherwise the
                        // copied page would still reference "RuleHelp_files".
                        fileContent = fileContent.Replace("RuleHelp_files", "RuleHelp" + sDate + "_files");
                        System.IO.File.WriteAllText(sDestinationFile, fileContent);
                    }
                    else
                    {
                        if (!silentCreation)
                            System.Windows.MessageBox.Show("Rule help cannot be generated as the help template is missing.", Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                        return false;
                    }
                }
                // Word is opened only for a non-empty path and when silentCreation is false.
                if (!string.IsNullOrEmpty(sHelpFilePath) && !silentCreation)
                {
                    var app = new Microsoft.Office.Interop.Word.Application();
                    app.Visible = true;
                    // The path is wrapped in quotes so a temp path containing spaces reaches
                    // WINWORD as a single argument.
                    System.Diagnostics.Process.Start("WINWORD.exe", "\"" + sHelpFilePath + "\"");
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure while copying, rewriting or launching ends here. The result is
                // false, and a message appears only when not silent.
                if (!silentCreation)
                    System.Windows.MessageBox.Show("Error occured while opening the help file with Microsoft Word.\n\nMessage: " + ex.Message, Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return false;
            }
        }



        /// <summary>
        /// Deletes the old files from temp folder.
        /// </summary>
        /// <param name="tempDirectory">The temporary directory.</param>
        private void DeleteOldFilesFromTemp(string tempDirectory)
        {
            try
            {
                // Only the top level of the temp folder is scanned, for both files and subfolders.
                string[] files = System.IO.Directory.GetFiles(tempDirectory, "*.*", System.IO.SearchOption.TopDirectoryOnly);
                string[] directories = System.IO.Directory.GetDirectories(tempDirectory, "*.*", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string fileName in files)
                {
                    string justFileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                    // A name needs at least 22 characters: an 8-character prefix followed by a
                    // 14-digit yyyyMMddHHmmss stamp, read by Substring(8, 14). A file named
                    // "RuleHelp" plus its stamp, without the extension, is exactly 22 characters
                    // long.
                    if (justFileName.Length >= 22)
                    {
                        System.DateTime dateParsed;
                        if (System.DateTime.TryParseExact(justFileName.Substring(8, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateParsed))
                        {
                            // Any parseable stamp earlier than now qualifies, so every earlier
                            // copy is removed, not only old ones.
                            if (System.DateTime.Now > dateParsed)
                            {
                                try
                                {
                                    // A file that cannot be deleted, for example one still open,
                                    // is skipped silently and the loop continues.
                                    System.IO.File.Delete(fileName);
                                }
                                catch { }
                            }
                        }
                    }
                }
                foreach (string directory in directories)
                {
                    System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(directory);
                    string justFolderName = directoryInfo.Name;
                    // Folder names such as "RuleHelp" plus stamp plus "_files" pass the same
                    // length check, and the stamp sits at the same offset.
                    if (justFolderName.Length >= 22)
                    {
                        System.DateTime dateParsed;
                        if (System.DateTime.TryParseExact(justFolderName.Substring(8, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateParsed))
                        {
                            if (System.DateTime.Now > dateParsed)
                            {
                                try
                                {
                                    // The images folder is deleted recursively together with its
                                    // contents.
                                    System.IO.Directory.Delete(directory, true);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        #region Select row for Context Menu

        private void grdParameters_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Selects the row under the cursor so the context menu acts on the clicked row.
            SelectRowOnRightClick(grdParameters, e);
        }

        /// <summary>
        /// Method to select row for context menu
        /// </summary>
        private void SelectRowOnRightClick(System.Windows.Controls.DataGrid dg, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Starts at the exact visual element under the mouse, which may be a text block
                // deep inside a cell.
                System.Windows.DependencyObject element = (System.Windows.DependencyObject)e.OriginalSource;

                // Walks up the visual tree until it reaches the enclosing DataGridCell, or null
                // when the click was outside any cell.
                while (element != null && !(element is System.Windows.Controls.DataGridCell))
                {
                    element = System.Windows.Media.VisualTreeHelper.GetParent(element);
                }

                if (element == null)
                {
                    // Clicks on headers or empty grid space leave the selection unchanged.
                    return;
                }

                if (element is System.Windows.Controls.DataGridCell)
                {
                    System.Windows.Controls.DataGridCell cell = element as System.Windows.Controls.DataGridCell;
                    // The cell is focused before the row search begins.
                    cell.Focus();

                    // Keeps walking upward from the cell to the DataGridRow that contains it.
                    while (element != null && !(element is System.Windows.Controls.DataGridRow))
                    {
                        element = System.Windows.Media.VisualTreeHelper.GetParent(element);
                    }

                    // Identify the Row based.
                    System.Windows.Controls.DataGridRow row = element as System.Windows.Controls.DataGridRow;
                    // Select the row based on Right Mouse Button click 
                    dg.SelectedItem = row.DataContext;
                }
            }
            catch { }
        }

        private void gridFilterParam_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SelectRowOnRightClick(gridFilterParam, e);
        }

        private void grdSelectedConstraints_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SelectRowOnRightClick(grdSelectedConstraints, e);
        }

        private void gridAdditionalInfoParam_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SelectRowOnRightClick(gridAdditionalInfoParam, e);
        }

        #endregion
        #region Cancel ContextMenu

        private void grdParameters_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // Setting Handled cancels the context menu when no row is selected, so its commands
            // never run without a target row.
            if (grdParameters.SelectedIndex < 0)
            {
                e.Handled = true;
            }
        }

        private void gridFilterParam_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            if (gridFilterParam.SelectedIndex < 0)
            {
                e.Handled = true;
            }
        }

        private void grdSelectedConstraints_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            if (grdSelectedConstraints.SelectedIndex < 0)
            {
                e.Handled = true;
            }
        }

        private void gridAdditionalInfoParam_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            if (gridAdditionalInfoParam.SelectedIndex < 0)
            {
                e.Handled = true;
            }
        }

        #endregion

        //Below events are added to display tool-tip message on right click on any row
        #region ConetxtMenuOpenened ConetxtMenuClosed
        private void ContextMenu_Opened(object sender, System.Windows.RoutedEventArgs e)
        {
            // The tooltip is created once per menu and reused on later openings. It is placed
            // below the menu and uses the error cell color.
            System.Windows.Controls.ContextMenu ctxMenu = sender as System.Windows.Controls.ContextMenu;
            if (ctxMenu != null)
            {
                if (ctxMenu.ToolTip == null)
                {
                    ctxMenu.ToolTip = new System.Windows.Controls.ToolTip();
                    ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                    ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).PlacementTarget = ctxMenu;
                    ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).Background = errorCellColor;
                }
                // Visibility depends on grdParametersAndConstraintsValues, whichever menu raised
                // the event. The multi-select hint appears only when exactly one row is selected
                // there.
                if (grdParametersAndConstraintsValues.SelectedItems.Count == 1)
                {
                    ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).Content = "Use Shift / Ctrl + right mouse click to select multiple rows.";
                    ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).IsOpen = true;
                    // The tooltip service is switched on together with IsOpen, so the hint shows
                    // while the menu is open.
                    System.Windows.Controls.ToolTipService.SetIsEnabled(ctxMenu, true);
                }
                else
                {
                    ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).IsOpen = false;
                    // With zero or several rows selected, the hint is closed and the service is
                    // disabled.
                    System.Windows.Controls.ToolTipService.SetIsEnabled(ctxMenu, false);
                }
            }
        }

        private void ContextMenu_Closed(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.ContextMenu ctxMenu = sender as System.Windows.Controls.ContextMenu;
            if (ctxMenu != null && ctxMenu.ToolTip != null)
            {
                ((System.Windows.Controls.ToolTip)ctxMenu.ToolTip).IsOpen = false;
                // Closing the menu always hides the hint, so it does not linger after the menu is
                // gone.
                System.Windows.Controls.ToolTipService.SetIsEnabled(ctxMenu, false);
            }
        }
        #endregion

        /// <summary>
        /// grdParametersAndConstraintsValues_KeyDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs</param>

        private void grdParametersAndConstraintsValues_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                // Delete removes the selected rows and is marked handled, so the grid's own
                // handling does not act on the key as well.
                DeleteSelectedRows();
                e.Handled = true;
            }
            else if (ExcelImportBtn.Visibility == System.Windows.Visibility.Visible && e.Key == System.Windows.Input.Key.I && (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)))
            {
                e.Handled = true;
                ShowExcelFileSelectDialog();
            }
        }

        /// <summary>
        /// Counts the columns an Excel sheet must have: every table column except AlertValue
        /// columns and the label column. Example: 3 parameters, 2 constraints, a label column and 2
        /// AlertValue columns give 5.
        /// </summary>
        private int GetTotalExpectedColumnsInExcelFile()
        {
            int totalCellsInTableRow = 0;
            foreach (System.Data.DataColumn col in rcfVM.ParameterAndConstraintsValues.Columns)
            {
                if (!col.ColumnName.Contains("AlertValue") && !col.ColumnName.Equals(Properties.Resources.LabelColumnName))
                    totalCellsInTableRow++;
            }
            return totalCellsInTableRow;
        }

        private void ImportData(string excelFilePath)
        {
            ExcelOperator operExcel = new ExcelOperator();
            operExcel.ReadExcelFile(excelFilePath);
            int totalCellsInTableRow = GetTotalExpectedColumnsInExcelFile();
            // Rows are imported only when the sheet's column count matches the expected count;
            // otherwise nothing is written.
            if (operExcel.IsSameTotalColumnInExcel(totalCellsInTableRow))
            {
                List<List<string>> listNewRows = operExcel.GetNewRowsValuesFromExcel(totalCellsInTableRow);
                string sEmptyValue = string.Empty;
                foreach (List<string> lstRow in listNewRows)
                {
                    // Two empty strings are appended to each imported row. Example: 5 sheet cells
                    // plus 2 empties are written to table columns 0 to 6 by position.
                    lstRow.Add(sEmptyValue);
                    lstRow.Add(sEmptyValue);
                    int rowNumber;
                    // The target is the row AddEmptyRow just appended when it reports true;
                    // otherwise it is the row GetLastEmptyRow reports.
                    if (rcfVM.AddEmptyRow())
                        rowNumber = rcfVM.ParameterAndConstraintsValues.Rows.Count - 1;
                    else
                        rowNumber = rcfVM.GetLastEmptyRow();
                    // Fill the imported values row by row
                    for (int index = 0; index < lstRow.Count; index++)
                        rcfVM.ParameterAndConstraintsValues.Rows[rowNumber][index] = lstRow[index];
                }
                // The workbook is closed before a trailing empty row is added for new input and
                // validation runs on the imported rows.
                operExcel.Close();
                rcfVM.AddEmptyRow();
                ValidationOnImport();
            }
            else
            {
                // On a column mismatch the workbook is still closed and an empty row is still
                // ensured before the warning is shown.
                operExcel.Close();
                rcfVM.AddEmptyRow();
                System.Windows.MessageBox.Show("Please use same number of columns as the rule configuration table. (rule configuration header should not be required)", rcfVM.RuleName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Overwrite or ignores the duplicate parameter and constraint values on import from excel.
        /// </summary>
        /// <param name="ruleData">The rule data.</param>
        private void OverwriteDuplicateValues(ref RuleData ruleData)
        {
            List<List<int>> overlappingIndexes = new List<List<int>>();
            List<int> toBeDelete = new List<int>();
            // CheckDuplicateValues returns overlappingIndexes as groups of table row indexes, and
            // each group shares duplicate values.
            rcfVM.CheckDuplicateValues(0, new List<string>(), ref ruleData, out overlappingIndexes, true);
            if (overlappingIndexes != null && overlappingIndexes.Count > 0)
            {
                foreach (List<int> toBeOverwritten in overlappingIndexes)
                {
                    foreach (int rowIndex in toBeOverwritten)
                    {
                        // Each duplicate row is highlighted in columns 0 up to the number of
                        // selected constraints minus one, using Helper.GetCell. Rows or cells not
                        // currently realised return null and are skipped.
                        int colIndex = -1;
                        foreach (DFXConstraintData constraint in rcfVM.SelectedConstraints)
                        {
                            colIndex++;
                            System.Windows.Controls.DataGridCell dgCell = Helper.GetCell(grdParametersAndConstraintsValues, rowIndex, colIndex);
                            if (dgCell != null)
                                dgCell.Background = duplicateCellColor;
                        }
                    }
                }
                bool overwriteDuplicate = System.Windows.MessageBox.Show("Duplicate values are present in excel sheet. Do you want to overwrite? ", rcfVM.RuleName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation) == System.Windows.MessageBoxResult.Yes ? true : false;
                if (!overwriteDuplicate)
                {
                    // Answering No empties the groups, so no row is merged or deleted and the
                    // highlighting stays.
                    overlappingIndexes.Clear();
                }
                else
                {
                    // Answering Yes clears the highlighting before the merge below.
                    ClearHighlightedCells();
                }
            }
            if (overlappingIndexes != null && overlappingIndexes.Count > 0)
            {
                foreach (List<int> toBeOverwritten in overlappingIndexes)
                {
                    // Only groups of two or more rows are merged. Each parameter value of the
                    // group's last row is copied into its first row, and all the other rows are
                    // marked for deletion. Example: for group [2, 5, 7], row 2 takes row 7's
                    // parameter values, and rows 5 and 7 are deleted.
                    if (toBeOverwritten.Count > 1)
                    {
                        int firstIndex = toBeOverwritten[0];
                        int lastIndex = toBeOverwritten[toBeOverwritten.Count - 1];
                        foreach (DFXParameterExpression prm in rcfVM.Parameters)
                        {
                            rcfVM.ParameterAndConstraintsValues.Rows[firstIndex][prm.ParamName] = rcfVM.ParameterAndConstraintsValues.Rows[lastIndex][prm.ParamName];
                        }
                        toBeDelete.AddRange(toBeOverwritten.GetRange(1, toBeOverwritten.Count - 1));
                    }
                }
            }
            if (toBeDelete != null && toBeDelete.Count > 0)
            {
                // Sorting and then removing duplicates gives an ascending list of unique indexes,
                // because a row can appear in more than one group.
                toBeDelete.Sort();
                toBeDelete = toBeDelete.Distinct().ToList<int>();
            }
            // Rows are removed from the highest index downward, so earlier removals do not shift
            // the indexes still waiting to be removed.
            for (int index = toBeDelete.Count - 1; index >= 0; index--)
            {
                rcfVM.ParameterAndConstraintsValues.Rows.RemoveAt(toBeDelete[index]);
            }
            // The grid's layout is refreshed after the rows are removed.
            grdParametersAndConstraintsValues.UpdateLayout();
        }
    }

}
