/*
 * Validates what users type into the text boxes of the rule value grid, checking it against the
 * type of the active constraint or parameter, and handles keyboard moves and Ctrl-drag copying in
 * that grid. Typed characters go from Tb_PreviewTextInput to the preview validator. That validator
 * can cancel the input and open an error tooltip prepared by CreateTooltipForTextBox. The
 * text-changed validator checks the whole text and clears currentCell's error look when the text
 * passes. Both validators read DataUtilities.currentConstraint and currentParameter and reset the
 * one-shot manualValidation flag. A Ctrl-drag from cellForDragToCopy is previewed by mouse-move
 * calls to DragCopy in highlight mode and committed on mouse-up, with prevEndRow tracking drag
 * direction, while several handlers also remove the controls listed in imposedControls from
 * gridValues.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Binding = System.Windows.Data.Binding;
using ComboBox = System.Windows.Controls.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;

namespace ElteNex
{
    /// <summary>
    /// Interaction logic for RuleCreationFramework.xaml
    /// </summary>
    public partial class RuleCreationFramework : Window
    {
        /// <summary>
        ///  Method to create tooltip for rule parameter textbox
        /// </summary>
        /// <param name="txtBox">Rule Parameter textbox</param>
        private void CreateTooltipForTextBox(TextBox txtBox)
        {
            // The ToolTip is built only once per text box and later calls reuse it, so its bottom
            // placement, error-colour background and 1000 ms show duration are set only on the
            // first call.
            if (txtBox.ToolTip == null)
            {
                txtBox.ToolTip = new ToolTip();

                ((ToolTip)txtBox.ToolTip).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                ((ToolTip)txtBox.ToolTip).PlacementTarget = txtBox;
                ((ToolTip)txtBox.ToolTip).Background = errorCellColor;

                ToolTipService.SetShowDuration(txtBox, 1000);
            }
            ((ToolTip)txtBox.ToolTip).IsOpen = false;
            // Every call ends with the tooltip closed and tooltip display disabled; the preview
            // validator reopens it and re-enables the service only when it finds bad input.
            ToolTipService.SetIsEnabled(txtBox, false);
        }

        /// <summary>
        ///  Method to handle properties validation on excel import for textbox
        /// </summary>
        /// <param name="tb">Rule Parameter textbox</param>
        private void HandleTextChangedValidationOnImport(TextBox tb)
        {
            // Checks the whole current text, not a single keystroke; null or empty text always
            // passes, a failure leaves the cell untouched, and a pass clears its error look below.
            bool validValue = true;
            // An operator of "any", compared case-insensitively, skips constraint checks entirely.
            // Constraint and parameter checks are independent, so when both are set the text must
            // pass both.
            if (DataUtilities.currentConstraint != null && !DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("any"))
            {
                if (DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_INT || DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_LONG)
                {
                    if (tb.Text != null && tb.Text != string.Empty)
                    {
                        // With the "range" operator the text goes only to IsValidRangeInput,
                        // otherwise only to IsValidIntegerInput; for example, a "range" constraint
                        // with text "3:7" is judged by IsValidRangeInput alone.
                        if (!DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range") && !rcfVM.IsValidIntegerInput(tb.Text))
                            validValue = false;
                        else if (DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range") && !rcfVM.IsValidRangeInput(tb.Text))
                            validValue = false;
                    }
                }
                else if (DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_DOUBLE)
                {
                    if (tb.Text != null && tb.Text != string.Empty)
                    {
                        // Same split as the integer case, with IsValidDoubleInput for every
                        // operator other than "range".
                        if (!DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range") && !rcfVM.IsValidDoubleInput(tb.Text))
                            validValue = false;
                        else if (DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range") && !rcfVM.IsValidRangeInput(tb.Text))
                            validValue = false;
                    }
                }
            }

            if (DataUtilities.currentParameter != null && !DataUtilities.currentParameter.ParamOperator.ToLower().Equals("any"))
            {
                bool isConverted = false;
                long exportDataType = 0;
                long exportStringDataType = 0;
                // This is true when the parameter has no allowed config values;
                // only then is free text type-checked, otherwise nothing is checked.
                bool noAllowedConfigParams = DataUtilities.currentParameter.AllowedConfigParams == null || DataUtilities.currentParameter.AllowedConfigParams.Count == 0;
                // The parameter's type comes from parsing its trimmed expression; when
                // GetExpressionValueAndParamType returns false, no type check runs and the value
                // counts as valid.
                if (GUIApp.GetExpressionValueAndParamType(DataUtilities.currentParameter.ParamExpression.Trim(), ref exportDataType, ref exportStringDataType, ref isConverted))
                {
                    if (exportDataType == (long)eParamExpress.ParamTypeInteger || exportDataType == (long)eParamExpress.ParamTypeLong)
                    {
                        // Free text is type-checked only when the parameter has no allowed config
                        // values; with such a list any text passes here.
                        if (tb.Text != null && tb.Text != string.Empty && noAllowedConfigParams)
                        {
                            if (!DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range") && !rcfVM.IsValidIntegerInput(tb.Text))
                                validValue = false;
                            else if (DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range") && !rcfVM.IsValidRangeInput(tb.Text))
                                validValue = false;
                        }
                    }
                    if (exportDataType == (long)eParamExpress.ParamTypeDouble)
                    {

                        if (tb.Text != null && tb.Text != string.Empty && noAllowedConfigParams)
                        {

                            if (!DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range") && !rcfVM.IsValidDoubleInput(tb.Text))
                                validValue = false;
                            else if (DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range") && !rcfVM.IsValidRangeInput(tb.Text))
                                validValue = false;
                        }
                    }
                }
            }
            // manualValidation is cleared after this check, so whatever set it cannot suppress a
            // later preview validation.
            manualValidation = false;
            // Only a passing value resets currentCell: its background returns to the default and
            // its tooltip is disabled and emptied. A failing value keeps whatever colour and
            // tooltip the cell already had.
            if (currentCell != null && validValue)
            {
                currentCell.ClearValue(DataGridCell.BackgroundProperty);
                currentCell.SetValue(ToolTipService.IsEnabledProperty, false);
                currentCell.ToolTip = string.Empty;
            }
        }

        /// <summary>
        ///  Method to handle properties validation on preview text changed textbox event 
        /// </summary>
        /// <param name="tb">Rule Parameter textbox</param>
        /// <param name="e">TextCompositionEventArgs</param>
        private void HandlePreviewTextChangedValidationOnImport(TextBox tb, string validationStr, TextCompositionEventArgs e)
        {
            // create a tooltip first for error message
            // If is has no tooltip
            CreateTooltipForTextBox(tb);

            // CreateTooltipForTextBox has just closed and disabled the tooltip, so it is visible
            // after this method only if a branch below opens it. validationStr holds only the
            // newly typed characters, not the full box text.
            bool validValue = true;
            if (DataUtilities.currentConstraint != null && !DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("any"))
            {
                if (DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_INT || DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_LONG)
                {
                    // The second argument tells IsValidInteger whether the operator is "range";
                    // the error message below is chosen by the same test.
                    if (e != null && !rcfVM.IsValidInteger(validationStr, DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range")))
                    {
                        // With manualValidation set, the keystroke is neither blocked nor
                        // explained, but validValue still turns false.
                        if (!manualValidation && e != null)
                        {
                            // Marking PreviewTextInput as handled stops WPF from inserting the
                            // typed text, so the rejected character never reaches the box.
                            e.Handled = true;
                            if (DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range"))
                                ((ToolTip)tb.ToolTip).Content = "Please enter positive integer value separated by ':'";
                            else
                                ((ToolTip)tb.ToolTip).Content = "Please enter positive integer value";

                            ((ToolTip)tb.ToolTip).IsOpen = true;
                        }
                        validValue = false;
                    }
                }
                else if (DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_DOUBLE)
                {
                    // Same flow as the integer branch, using IsValidDouble and decimal wording in
                    // the messages.
                    if (e != null && !rcfVM.IsValidDouble(validationStr, DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range")))
                    {
                        if (!manualValidation && e != null)
                        {
                            e.Handled = true;
                            if (DataUtilities.currentConstraint.ConstraintSelectedOpearator.ToLower().Equals("range"))
                                ((ToolTip)tb.ToolTip).Content = "Please enter positive decimal value separated by ':'";
                            else
                                ((ToolTip)tb.ToolTip).Content = "Please enter positive decimal value";

                            ((ToolTip)tb.ToolTip).IsOpen = true;
                        }
                        validValue = false;
                    }
                }
                else if (DataUtilities.currentConstraint.ConstraintValueType == ValueType.DFM_BOOL)
                {
                    // Unlike the numeric branches, this check runs even when e is null, though
                    // without e nothing is blocked or shown.
                    if (!rcfVM.IsValidBool(validationStr))
                    {
                        if (!manualValidation && e != null)
                        {
                            e.Handled = true;
                            ((ToolTip)tb.ToolTip).Content = "Please enter True or False";

                            ((ToolTip)tb.ToolTip).IsOpen = true;
                        }
                        validValue = false;
                    }
                    // Once the typed text passes, the existing box text is also tested; a failure
                    // here only lowers validValue and neither blocks input nor opens the tooltip.
                    if (validValue && e != null && tb.Text != null && tb.Text != string.Empty)
                    {
                        if (!rcfVM.IsValidBool(tb.Text))
                            validValue = false;
                    }
                }
            }

            if (DataUtilities.currentParameter != null && !DataUtilities.currentParameter.ParamOperator.ToLower().Equals("any"))
            {
                bool isConverted = false;
                long exportDataType = 0;
                long exportStringDataType = 0;
                // Typed characters are filtered by the numeric branches only for parameters
                // without allowed config values; with a list of allowed values, any keystroke
                // passes those branches.
                bool noAllowedConfigParams = DataUtilities.currentParameter.AllowedConfigParams == null || DataUtilities.currentParameter.AllowedConfigParams.Count == 0;
                if (GUIApp.GetExpressionValueAndParamType(DataUtilities.currentParameter.ParamExpression.Trim(), ref exportDataType, ref exportStringDataType, ref isConverted))
                {
                    if (exportDataType == (long)eParamExpress.ParamTypeInteger || exportDataType == (long)eParamExpress.ParamTypeLong)
                    {
                        if (noAllowedConfigParams && e != null && !rcfVM.IsValidInteger(validationStr, DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range")))
                        {
                            if (!manualValidation && e != null)
                            {
                                e.Handled = true;
                                if (DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range"))
                                    ((ToolTip)tb.ToolTip).Content = "Please enter positive decimal value separated by ':'";
                                else if (DataUtilities.currentParameter.AllowedConfigParams == null || DataUtilities.currentParameter.AllowedConfigParams.Count == 0)
                                    ((ToolTip)tb.ToolTip).Content = "Please enter positive decimal value";
                                else
                                    ((ToolTip)tb.ToolTip).Content = string.Empty;

                                // The tooltip opens only when a message was set; an empty message
                                // keeps it closed.
                                if (((ToolTip)tb.ToolTip).Content.ToString() == string.Empty)
                                    ((ToolTip)tb.ToolTip).IsOpen = false;
                                else
                                    ((ToolTip)tb.ToolTip).IsOpen = true;
                            }
                            validValue = false;
                        }
                    }
                    if (exportDataType == (long)eParamExpress.ParamTypeDouble)
                    {
                        if (noAllowedConfigParams && e != null && !rcfVM.IsValidDouble(validationStr, DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range")))
                        {
                            if (!manualValidation && e != null)
                            {
                                e.Handled = true;
                                if (DataUtilities.currentParameter.ParamOperator.ToLower().Equals("range"))
                                    ((ToolTip)tb.ToolTip).Content = "Please enter positive decimal value separated by ':'";
                                else if (DataUtilities.currentParameter.AllowedConfigParams == null || DataUtilities.currentParameter.AllowedConfigParams.Count == 0)
                                    ((ToolTip)tb.ToolTip).Content = "Please enter positive decimal value";
                                else
                                    ((ToolTip)tb.ToolTip).Content = string.Empty;

                                if (((ToolTip)tb.ToolTip).Content.ToString() == string.Empty)
                                    ((ToolTip)tb.ToolTip).IsOpen = false;
                                else
                                    ((ToolTip)tb.ToolTip).IsOpen = true;
                            }
                            validValue = false;
                        }
                    }
                    // The bool branch ignores the allowed-config-values list and checks the typed
                    // text the same way as a bool constraint.
                    if (exportDataType == (long)eParamExpress.ParamTypeBool)
                    {
                        if (!rcfVM.IsValidBool(validationStr))
                        {
                            if (!manualValidation && e != null)
                            {
                                e.Handled = true;
                                ((ToolTip)tb.ToolTip).Content = "Please enter True or False";

                                ((ToolTip)tb.ToolTip).IsOpen = true;
                            }
                            validValue = false;
                        }
                        if (validValue && e != null && tb.Text != null && tb.Text != string.Empty)
                        {
                            if (!rcfVM.IsValidBool(tb.Text))
                                validValue = false;
                        }
                    }
                }
            }

            // CreateTooltipForTextBox disabled the tooltip service at the start, so the service is
            // re-enabled only when a branch opened the error tooltip.
            if (((ToolTip)tb.ToolTip).IsOpen)
            {
                ToolTipService.SetIsEnabled(tb, true);
            }
            // Cleared after each call, so a set manualValidation suppresses blocking and messages
            // for one validation only.
            manualValidation = false;
        }

        /// <summary>
        /// PreviewTextInput Event Handler, which take placed when textbox's text is changed but not yet affected to original text
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">Event Argument</param>
        private void Tb_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (e != null && e.Text != null && e.Text.Length > 0)
            {
                char[] enumText = e.Text.ToCharArray();
                // Text ending in a carriage return comes from the Enter key; it removes every
                // control listed in imposedControls from gridValues and returns before validation,
                // so Enter is never checked as input.
                if (enumText != null && enumText[enumText.Length - 1] == '\r')
                {
                    imposedControls.ForEach(c => gridValues.Children.Remove(c));
                    imposedControls.Clear();
                    return;
                }
            }

            // Only TextBox senders are validated. The typed text is passed as validationStr
            // together with e, so invalid input can be cancelled.
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;

            HandlePreviewTextChangedValidationOnImport(tb, e.Text, e);
        }

        /// <summary>
        /// On key Down event
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">Key Event Argument</param>
        private void ValuesCell_OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Tab moves to the next cell to the right, wrapping to the next row, and then hands
            // the target cell to the mouse-down handler.
            if (e.Key == System.Windows.Input.Key.Tab)
            {
                if (currentCell != null)
                {
                    // Columns whose header contains "AlertValue" are not counted, and one more is
                    // subtracted when labels are not allowed. With 6 columns, one AlertValue
                    // header and AllowLabel false, columnCount is 6 - 1 - 1 = 4, so Tab walks
                    // display indexes 0 to 3.
                    int columnCount = grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1);
                    int newColumnIndex = 0;
                    // Both indexes default to 0, so from the last cell of the last row Tab wraps
                    // to the first cell of row 0.
                    int newRowIndex = 0;
                    // check if current cell is not last cell in a row then:
                    // move right by one cell
                    if (currentCell.Column.DisplayIndex < (columnCount - 1))
                        newColumnIndex = (currentCell.Column.DisplayIndex) + 1;
                    // if cell is last cell in row and has not reached end rows then move to first cell of next row
                    if (currentRow < (grdParametersAndConstraintsValues.Items.Count - 1) && newColumnIndex == 0)
                        newRowIndex = currentRow + 1;
                    // for set of pre-existing rows to access new cell in a current row
                    else if (currentRow < grdParametersAndConstraintsValues.Items.Count && newColumnIndex != 0)
                        newRowIndex = currentRow;

                    // With labels allowed, the last counted position is redirected to the grid's
                    // final column; for example, 6 columns with one AlertValue header and
                    // AllowLabel true give columnCount 5, and index 4 becomes index 5.
                    if (rcfVM.AllowLabel && newColumnIndex == (columnCount - 1))
                        newColumnIndex = grdParametersAndConstraintsValues.Columns.Count - 1;
                    // Setting 'CurrentCellPointer' to next text-box on tab focus
                    DataGridCell newCell = Helper.GetCell(grdParametersAndConstraintsValues,
                                                    (DataGridRow)grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(newRowIndex),
                                                    newColumnIndex);

                    // newCell was looked up before AddEmptyRow ran; the layout update only follows
                    // when AddEmptyRow returns true.
                    if (rcfVM.AddEmptyRow())
                        grdParametersAndConstraintsValues.UpdateLayout();

                    // Passes null event args, so the mouse-down handler must accept a null
                    // argument on this path.
                    ValuesCell_OnMouseDown(newCell, null);
                }
            }
            else if (e.Key == System.Windows.Input.Key.Return)
            {
                // Return removes the imposed controls the same way Enter does in the preview
                // handler.
                imposedControls.ForEach(c => gridValues.Children.Remove(c));
                imposedControls.Clear();
            }
            // if CTRL + A is pressed
            else if (e.Key == System.Windows.Input.Key.A && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                // reset content to default
                imposedControls.ForEach(c => gridValues.Children.Remove(c));
                imposedControls.Clear();

                // Ctrl+A also moves focus from the cell to the grid itself after clearing the
                // imposed controls.
                grdParametersAndConstraintsValues.Focus();
            }
            else if(e.Key == System.Windows.Input.Key.Delete)
            {
                // Delete goes to DeleteSelectedRows; the key event is not marked handled here.
                DeleteSelectedRows();
            }

            else if (ExcelImportBtn.Visibility == Visibility.Visible && e.Key == Key.I && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                e.Handled = true;
                ShowExcelFileSelectDialog();
            }
        }

        private void ValuesCell_OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // A drag-copy runs only while Ctrl and the left button are both held and
            // cellForDragToCopy is set; each move clears the imposed controls and repaints the
            // range up to the cell under the pointer.
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) 
                && e.LeftButton == MouseButtonState.Pressed 
                && cellForDragToCopy != null)
            {
                imposedControls.ForEach(c => gridValues.Children.Remove(c));
                imposedControls.Clear();
                DataGridCell dgc = sender as DataGridCell;
                if (dgc == null)
                    return;

                DragCopy(dgc);
            }
            else
            {
                // Moving without Ctrl or without the left button ends the drag without copying:
                // prevEndRow, the cursor override and the drag source are reset and the highlight
                // is removed.
                if (cellForDragToCopy != null)
                {
                    prevEndRow = -1;
                    Mouse.OverrideCursor = null;
                    cellForDragToCopy = null;

                    imposedControls.ForEach(c => gridValues.Children.Remove(c));
                    imposedControls.Clear();


                    // Selection goes back to whole rows once the drag ends.
                    grdParametersAndConstraintsValues.SelectionUnit = DataGridSelectionUnit.FullRow;
                    for (int rowIndex = 0; rowIndex < grdParametersAndConstraintsValues.Items.Count; rowIndex++)
                    {
                        // Scans every row over column indexes from 0 up to the count of
                        // non-AlertValue columns. Cells with the error or duplicate colour keep
                        // their colour and tooltip, any other solid background is cleared, and
                        // cells whose background is not a SolidColorBrush are skipped.
                        for (int colIndex = 0; colIndex < grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count(); colIndex++)
                        {
                            DataGridCell dgCell = Helper.GetCell(grdParametersAndConstraintsValues, rowIndex, colIndex);
                            if (dgCell != null)
                            {
                                SolidColorBrush bgColor = dgCell.Background as SolidColorBrush;
                                if (bgColor != null && ((SolidColorBrush)errorCellColor).Color != bgColor.Color && ((SolidColorBrush)duplicateCellColor).Color != bgColor.Color)
                                {
                                    dgCell.ClearValue(DataGridCell.BackgroundProperty);
                                    dgCell.SetValue(ToolTipService.IsEnabledProperty, false);
                                    dgCell.ToolTip = string.Empty;
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// highlight true paints the rows between the source cell and dgc in the source column;
        /// highlight false writes the source text into those rows of ParameterAndConstraintsValues.
        /// cellForDragToCopy must be set, since its row and column are read first.
        /// </summary>
        private void DragCopy(DataGridCell dgc, bool highlight = true)
        {
            // The source's DisplayIndex serves both as the cell index for Helper.GetCell and as
            // the DataTable column index, so display order and table column order must agree for
            // the value to land in the intended column.
            int pasteColumnIndex = cellForDragToCopy.Column.DisplayIndex;
            bool isUpward = false;
            DataGridRow rowForDragToCopy = DataGridRow.GetRowContainingElement(cellForDragToCopy);
            int rowForDragToCopyIndex = rowForDragToCopy.GetIndex();

            DataGridRow rowForPaste = DataGridRow.GetRowContainingElement(dgc);
            int rowForPasteIndex = rowForPaste.GetIndex();

            int startRow = 0;
            int endRow = 0;
            // startRow and endRow hold the two row indexes in ascending order; for example, source
            // row 7 and pointer row 3 give startRow 3, endRow 7 and isUpward true. Equal rows also
            // count as upward.
            if (rowForDragToCopyIndex < rowForPasteIndex)
            {
                startRow = rowForDragToCopyIndex;
                endRow = rowForPasteIndex;
                isUpward = false;
            }
            else
            {
                startRow = rowForPasteIndex;
                endRow = rowForDragToCopyIndex;
                isUpward = true;
            }

            // prevEndRow is -1 at the start of a drag, so the first call only records the pointer
            // row. Later calls set isUpward from the latest movement: going from row 5 to row 4
            // sets it true, while staying on row 5 or moving below it sets it false.
            if (prevEndRow == -1)
            {
                prevEndRow = rowForPasteIndex;
            }
            else
            {
                if (prevEndRow <= rowForPasteIndex)
                {
                    if (prevEndRow == rowForPasteIndex)
                        isUpward = false;
                    else
                        isUpward = false;
                }
                else
                {
                    isUpward = true;
                }
                prevEndRow = rowForPasteIndex;
            }

            SolidColorBrush previousBackground = null;
            bool previousIsDefault = true;
            // In commit mode the source's colour decides the later clearing: previousIsDefault
            // stays true unless the source carries the error colour.
            if (!highlight)
            {
                previousBackground = cellForDragToCopy.Background as SolidColorBrush;

                if (previousBackground != null && ((SolidColorBrush)errorCellColor).Color == previousBackground.Color)
                    previousIsDefault = false;
            }

            // Every row of the source column is visited, and each cell is taken out of edit mode
            // and deselected before it is repainted or written.
            for (int rowIndex = 0; rowIndex < grdParametersAndConstraintsValues.Items.Count; rowIndex++)
            {
                DataGridCell dgCell = Helper.GetCell(grdParametersAndConstraintsValues, rowIndex, pasteColumnIndex);
                if (dgCell != null)
                {
                    dgCell.IsEditing = false;
                    dgCell.IsSelected = false;
                    SolidColorBrush bgColor = dgCell.Background as SolidColorBrush;

                    if (highlight)
                    {
                        if (startRow <= rowIndex && rowIndex <= endRow)
                        {
                            // In-range cells turn light blue unless they hold the error colour; a
                            // cell whose background is not a SolidColorBrush keeps it.
                            if (bgColor != null && ((SolidColorBrush)errorCellColor).Color != bgColor.Color)
                                dgCell.Background = new SolidColorBrush(Colors.LightSkyBlue);

                            // Layout is updated and the cell scrolled into view for each in-range
                            // row, not once per call.
                            grdParametersAndConstraintsValues.UpdateLayout();
                            grdParametersAndConstraintsValues.ScrollIntoView(dgCell);
                            if (ValuesSV.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                            {
                                // Auto-scroll steps the viewer by 23 near the edges. With
                                // VerticalOffset 230, sttRow is 230/23 + 1 = 11. With ActualHeight
                                // 300 and a horizontal scrollbar, 282/23 ≈ 12.26 rounds to 12,
                                // giving lastVisibleRow 11 + 12 - 2 = 21. A downward drag at row
                                // 21 or beyond then scrolls down by 23.
                                double actualHeight = ValuesSV.ActualHeight - (ValuesSV.ComputedHorizontalScrollBarVisibility == Visibility.Visible? 18 : 0);
                                int sttRow = Convert.ToInt32(ValuesSV.VerticalOffset / 23) + 1;
                                int lastVisibleRow = sttRow + Convert.ToInt32(actualHeight / 23) - 2;

                                if (isUpward)
                                {
                                    if (rowForPasteIndex <= sttRow)
                                        ValuesSV.ScrollToVerticalOffset(ValuesSV.VerticalOffset - 23);
                                }
                                else
                                {
                                    if (rowForPasteIndex >= lastVisibleRow)
                                        ValuesSV.ScrollToVerticalOffset(ValuesSV.VerticalOffset + 23);
                                }
                            }
                        }
                        else
                        {
                            // Outside the range the earlier highlight is removed, but error and
                            // duplicate colours and their tooltips are kept.
                            if (bgColor != null && ((SolidColorBrush)errorCellColor).Color != bgColor.Color && ((SolidColorBrush)duplicateCellColor).Color != bgColor.Color)
                            {
                                dgCell.ClearValue(DataGridCell.BackgroundProperty);
                                dgCell.SetValue(ToolTipService.IsEnabledProperty, false);
                                dgCell.ToolTip = string.Empty;
                            }
                        }

                    }
                    else
                    {
                        if (startRow <= rowIndex && rowIndex <= endRow)
                        {
                            // When the source is not error-coloured, every cell in the range is
                            // cleared, so copying a value also removes error and duplicate marks.
                            // From an error-coloured source, only cells that are neither error-
                            // nor duplicate-coloured are cleared.
                            if (previousIsDefault || (bgColor != null && ((SolidColorBrush)errorCellColor).Color != bgColor.Color && ((SolidColorBrush)duplicateCellColor).Color != bgColor.Color))
                            {
                                dgCell.ClearValue(DataGridCell.BackgroundProperty);
                                dgCell.SetValue(ToolTipService.IsEnabledProperty, false);
                                dgCell.ToolTip = string.Empty;
                            }
                            // The value written is the source cell's content read as a TextBlock,
                            // so the source must be showing a TextBlock rather than an editing
                            // control. The source row lies inside the range and is rewritten with
                            // its own text.
                            rcfVM.ParameterAndConstraintsValues.Rows[rowIndex][pasteColumnIndex] = ((TextBlock)cellForDragToCopy.Content).Text;
                        }
                    }
                }
            }
        }

        private void ValuesCell_OnMouseUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The copy is committed only if Ctrl is still held at release; without Ctrl nothing
            // happens here, and the next mouse move clears the highlight instead.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // The cursor override is dropped on any release with Ctrl held, even when no drag
                // was active.
                Mouse.OverrideCursor = null;
                if (cellForDragToCopy == null)
                    return;
                DataGridCell dgc = sender as DataGridCell;
                if (dgc == null)
                    return;
                imposedControls.ForEach(c => gridValues.Children.Remove(c));
                imposedControls.Clear();
                // Commit mode writes the source text into every row between the source and this
                // cell. Afterwards selection returns to whole rows and the drag source is cleared,
                // so later moves do not resume the drag.
                DragCopy(dgc, false);
                grdParametersAndConstraintsValues.SelectionUnit = DataGridSelectionUnit.FullRow;
                cellForDragToCopy = null;
                
            }

        }
    }
}
