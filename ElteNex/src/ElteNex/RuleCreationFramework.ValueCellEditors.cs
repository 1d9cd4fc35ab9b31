/*
 * Event handlers for the editors placed over value cells of the rule grid: text boxes, combo boxes
 * and the per-cell operator combo. Each handler reads the shared currentCell and currentRow, plus
 * DataUtilities.currentParameter, currentConstraint and currentOperator, and writes the edited
 * value into rcfVM.ParameterAndConstraintsValues under the cell's column header. When a parameter
 * or constraint has its own operator (UseCommonOperator false and more than one allowed operator),
 * the cell text is stored as a space, the operator padded to 10 characters, then the value. Text
 * boxes open the ParamExpression or AddConstriant dialogs modally, after filling static Helper
 * fields that the dialogs can read. previousCbValue, prevParamOption and prevConstOption hold the
 * last applied choice, so a repeated selection is not applied twice.
 */
namespace ElteNex
{
    #region Imports
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion

    public partial class RuleCreationFramework : Window
    {
        /// <summary>
        /// Values Label TextBox Loaded event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void TbValuesLabel_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).Focus();
        }

        /// <summary>
        /// Values Label TextBox TextChanged event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void TbValuesLabel_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Writes the label column of the current row on every keystroke, so the table always
            // holds the text as typed.
            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][Properties.Resources.LabelColumnName] = (sender as TextBox).Text;
        }

        /// <summary>
        /// Param name TextBox PreviewMouseDown event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Tb_Param_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Both the selected parameter and the active cell are needed; the cell gives the
            // dialog's position and is handed to Helper.
            if (DataUtilities.currentParameter != null && this.currentCell != null)
            {
                List<string> selectedValues = null;
                // The trimmed parameter expression is looked up with a null second argument, and
                // its current values become the dialog's preselection.
                DFXParameterConstraint conDtls = this.rcfVM.GetSingleParamExpressionDetails(DataUtilities.currentParameter.ParamExpression.Trim(), null);
                // A null or empty value list leaves selectedValues null rather than passing an
                // empty list to the dialog.
                if (conDtls != null && conDtls.Values != null && conDtls.Values.Count != 0)
                {
                    selectedValues = conDtls.Values;
                }

                // Helper is static shared state, so every field must be set before ShowDialog;
                // this marks a value expression, not a default expression.
                Helper.param = DataUtilities.currentParameter;
                Helper.paramExpCell = currentCell;
                Helper.currentRow = this.currentRow;
                Helper.isParamValueExpression = true;
                Helper.isParamDefaultExpression = false;
                // The third argument is true only when the parameter has its own operator, that
                // is, it does not use the common operator and allows more than one.
                ParamExpression paramValues = new ParamExpression(rcfVM, selectedValues, !DataUtilities.currentParameter.UseCommonOperator && DataUtilities.currentParameter.AllowedOperators.Count > 1);
                paramValues.Owner = this;
                // PointToScreen returns physical pixels, while Window.Left and Top are in
                // device-independent units; the ratio of the WinForms working area to the WPF
                // screen size gives the display scale. For example, 1920 px over 1280 units gives
                // 1.5, and the larger of the width and height ratios is used.
                double scalingFactor = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);
                Point cellLocation = currentCell.PointToScreen(new Point(0, 0));
                paramValues.Left = cellLocation.X / scalingFactor;
                // The dialog opens directly under the cell, its top edge at the cell's bottom
                // edge.
                paramValues.Top = (cellLocation.Y + this.currentCell.ActualHeight) / scalingFactor;
                // ShowDialog blocks until the dialog closes, so the mouse-down handler returns
                // only after the value has been chosen.
                paramValues.ShowDialog();                
            }

        }

        /// <summary>
        /// Constraints Value Textbox PreviewMouseDown event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Tb_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same flow as the parameter handler, but driven by the selected constraint.
            if (DataUtilities.currentConstraint != null && this.currentCell != null)
            {
                List<string> selectedValues = null;
                DFXParameterConstraint conDtls = this.rcfVM.GetSingleParamExpressionDetails(DataUtilities.currentConstraint.ConstraintExpression.Trim(), null);
                if (conDtls != null && conDtls.Values != null && conDtls.Values.Count != 0)
                {
                    selectedValues = conDtls.Values;
                }

                // The constraint is stored in Helper.param, the same field the parameter handler
                // fills.
                Helper.param = DataUtilities.currentConstraint;
                Helper.paramExpCell = currentCell;
                Helper.currentRow = this.currentRow;
                Helper.isParamValueExpression = true;
                Helper.isParamDefaultExpression = false;
                // The clicked text box is also stored in Helper.anyTextbox, which the parameter
                // handler does not set.
                Helper.anyTextbox = sender as TextBox;
                ParamExpression paramValues = new ParamExpression(rcfVM, selectedValues, !DataUtilities.currentConstraint.UseCommonOperator && DataUtilities.currentConstraint.AllowedOperators.Count > 1);
                paramValues.Owner = this;

                // The dialog is placed at the cell's screen position, directly below the cell.
                Point cellLocation = currentCell.PointToScreen(new Point(0, 0));
                paramValues.Left = cellLocation.X;
                paramValues.Top = (cellLocation.Y + this.currentCell.ActualHeight);
                paramValues.ShowDialog();
            }
        }

        /// <summary>
        /// Operator selection changed event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Op_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Exceptions raised while the editor is rebuilt are caught and ignored, and the
            // handler then returns.
            try
            {
                // The selected operator is compared in lower case, so "Any", "ANY" and "any" all
                // take the same branch.
                ComboBox operatorComboBox = sender as ComboBox;
                if (operatorComboBox.SelectedItem != null)
                {
                    //if Any is selected change the stack panel
                    if (operatorComboBox.SelectedItem.ToString().ToLower() == "any")
                    {
                        // The value editor is the second child of the imposed stack panel whose
                        // name starts with "imposedsp"; it is swapped for a read-only text box.
                        StackPanel stkPnl = imposedControls.Where(c => (c as FrameworkElement).Name.StartsWith("imposedsp")).FirstOrDefault() as StackPanel;
                        string existingValue = string.Empty;
                        // The current value is read from whichever control is in that slot: a text
                        // box, a FilteredComboBox or a ComboBox, tested in that order, so the text
                        // survives the swap.
                        if (stkPnl.Children[1] is TextBox) existingValue = (stkPnl.Children[1] as TextBox).Text.Trim(); else if (stkPnl.Children[1] is FilteredComboBox) existingValue = Convert.ToString((stkPnl.Children[1] as FilteredComboBox).SelectedItem); else if (stkPnl.Children[1] is ComboBox) existingValue = Convert.ToString((stkPnl.Children[1] as ComboBox).SelectedItem);
                        // The old editor is removed before the new text box is added, so the new
                        // box takes the same second position.
                        stkPnl.Children.RemoveAt(1);
                        TextBox tb = new TextBox();
                        // The text box gets the same key, text-change and mouse-down handlers as
                        // other constraint value boxes, so clicking it opens the value dialog.
                        tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                        tb.TextChanged += Tb_TextChanged;
                        tb.PreviewMouseDown += Tb_PreviewMouseDown;
                        tb.Text = existingValue;
                        tb.IsReadOnly = true;
                        // A timestamp to the ten-thousandth of a second keeps the control names
                        // distinct from one another.
                        tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                        tb.Height = currentCell.ActualHeight;
                        tb.Width = currentCell.ActualWidth;
                        // Room is taken off the width only when the cell is wider than 70; a cell
                        // of 200 gives a box of 130, and a cell of 60 keeps 60.
                        if (currentCell.ActualWidth > 70)
                            tb.Width = currentCell.ActualWidth - 70;
                        // The cell's Tag moves to the box; Tb_Loaded shows a non-null Tag as a
                        // validation tooltip.
                        tb.Tag = currentCell.Tag;
                        stkPnl.Children.Add(tb);
                    }
                    else if (e.RemovedItems.Count > 0 && e.RemovedItems[0].ToString().ToLower() == "any")
                    {
                        //Any is removed add the normal control
                        imposedControls.ForEach(c => this.gridValues.Children.Remove(c));
                        // Leaving "any" tears down all imposed controls, then the value is rebuilt
                        // with the new operator.
                        imposedControls.Clear();
                        // Rebuilds the cell as one space, the operator padded to 10 characters,
                        // then the value, so the value starts at index 11. Only the first
                        // comma-separated entry is kept, because other operators hold a single
                        // value. A shown text shorter than 11 characters is taken whole as the
                        // value.
                        rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + operatorComboBox.SelectedItem.ToString().PadRight(10,' ') + ((currentCell.Content as TextBlock).Text.Length >= 11 ? (currentCell.Content as TextBlock).Text.Substring(11, (currentCell.Content as TextBlock).Text.Length - 11) : (currentCell.Content as TextBlock).Text).Split(',')[0].Trim();
                        // The constraint is checked first, so when both a constraint and a
                        // parameter are selected, only the constraint's operator is updated.
                        if (DataUtilities.currentConstraint != null)
                            DataUtilities.currentConstraint.ConstraintSelectedOpearator = operatorComboBox.SelectedItem.ToString();
                        else if (DataUtilities.currentParameter != null)
                            DataUtilities.currentParameter.ParamOperator = operatorComboBox.SelectedItem.ToString();                        
                        // The cell's mouse-down handler is called directly, with null event
                        // arguments, once the imposed controls have been removed.
                        ValuesCell_OnMouseDown(currentCell, null);
                    }
                    // The same 11-character prefix rule applies here: for " <=" padded to 11 and
                    // followed by "5", Substring(11) yields "5", which is written back behind the
                    // new operator.
                    if (cellForIndividualOperator != null)
                    {
                        // A shorter but non-blank text is taken whole as the value; a blank text
                        // leaves the cell as it is.
                        if(cellForIndividualOperator.Content is TextBlock && ((TextBlock)cellForIndividualOperator.Content).Text.Length >= 11)
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][cellForIndividualOperator.Column.Header.ToString()] = " " + operatorComboBox.SelectedItem.ToString().PadRight(10, ' ') + (cellForIndividualOperator.Content as TextBlock).Text.Substring(11, (cellForIndividualOperator.Content as TextBlock).Text.Length - 11);
                        else if (!string.IsNullOrWhiteSpace((cellForIndividualOperator.Content as TextBlock).Text))
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][cellForIndividualOperator.Column.Header.ToString()] = " " + operatorComboBox.SelectedItem.ToString().PadRight(10, ' ') + (cellForIndividualOperator.Content as TextBlock).Text;
                    }
                    // Runs after either branch, and also when the operator changes between two
                    // ordinary operators.
                    if (currentCell != null)
                    {
                        //Clear validation error
                        currentCell.ClearValue(DataGridCell.BackgroundProperty);
                        // The tooltip is turned off and blanked as well as the background reset,
                        // so the old validation message no longer appears on hover.
                        currentCell.SetValue(ToolTipService.IsEnabledProperty, false);
                        currentCell.ToolTip = string.Empty;
                    }

                }
            }
            catch { }
        }

        /// <summary>
        /// Gets the dependent constraint values
        /// </summary>
        /// <param name="paramExpression">selected ExpressionString</param>
        /// <param name="currentRow">current row</param>
        /// <returns>Returns List of Parameter constraints</returns>
        private List<DFXParameterConstraint> GetDependentConstraintValues(string paramExpression, int currentRow)
        {
            // The one-argument lookup returns the expression's details, whose DependentParamList
            // names the constraints this value relies on.
            DFXParameterConstraint dtls = this.rcfVM.GetSingleParamExpressionDetails(paramExpression);
            // The list stays empty when no details or no dependents are found.
            List<DFXParameterConstraint> dependentParamconstValues = new List<DFXParameterConstraint>();
            if (dtls != null && dtls.DependentParamList != null)
            {
                foreach (DFXParameterConstraint dependentParam in dtls.DependentParamList)
                {
                    // Each selected constraint's expression must contain a dot, and the part after
                    // the first dot is matched to the dependent's name.
                    DFXConstraintData constraintDetails = rcfVM.SelectedConstraints.Where(c => c.ConstraintExpression.Split('.')[1].Equals(dependentParam.Name)).FirstOrDefault();
                    if (constraintDetails != null)
                    {
                        // The value is read by column index, taken as the constraint's position in
                        // SelectedConstraints, so the row's first columns must follow that order.
                        string constraintValue = rcfVM.ParameterAndConstraintsValues.Rows[currentRow][rcfVM.SelectedConstraints.IndexOf(constraintDetails)].ToString();
                        // Dependents with no value in this row are skipped, so the result lists
                        // only constraints that already have a value.
                        if (!string.IsNullOrEmpty(constraintValue))
                        {
                            // Each match becomes a new DFXParameterConstraint holding the name and
                            // the row's value as its single entry.
                            DFXParameterConstraint con = new DFXParameterConstraint();
                            con.Name = dependentParam.Name;
                            con.Values = new List<string>() { constraintValue };
                            dependentParamconstValues.Add(con);
                        }
                    }
                }
            }
            // The caller receives name and value pairs only, not the constraint objects
            // themselves.
            return dependentParamconstValues;
        }

        /// <summary>
        /// Combobox loaded event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Cb_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ComboBox).Focus();
        }

        /// <summary>
        /// Textbox loaded event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Tb_Loaded(object sender, RoutedEventArgs e)
        {
            // Any sender that is not a TextBox is ignored.
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            tb.Focus();
            // int.MaxValue moves the caret to the end of the existing text, since the TextBox
            // limits the index to the text length.
            tb.CaretIndex = int.MaxValue;
            if (!string.IsNullOrEmpty(tb.Text))
            {
                // A non-null Tag on a non-empty box carries a validation message handed over from
                // the cell.
                if (tb.Tag != null)
                {
                    //Show validation message on Textbox(textbox with default value)
                    CreateTooltipForTextBox(tb);
                    (tb.ToolTip as ToolTip).Content = tb.Tag;
                    (tb.ToolTip as ToolTip).IsOpen = true;
                    // The tooltip is opened at once and enabled, so the message shows without
                    // hovering.
                    ToolTipService.SetIsEnabled(tb, true);
                    // Both Tags are cleared so that the message is shown only on this load, and
                    // not again when an editor is next created for the cell.
                    tb.Tag = null;
                    currentCell.Tag = null;
                }

            }
        }

        /// <summary>
        /// Constraints Value Textbox MouseDoubleClick event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Tb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Imposed editors are removed first, so none of them stays over the grid while the
            // dialog is open.
            imposedControls.ForEach(c => this.gridValues.Children.Remove(c));
            imposedControls.Clear();
            AddConstriant addConstraint = null;
            // Available constraints are loaded only on first use.
            if (rcfVM.AvailableConstraints == null)
                rcfVM.GetAvailableConstraints();
            // ConsiderAlertValue on a DFXParameterExpression picks between the config-parameter
            // check and the constraint check below.
            bool isFactorConfigParm = false;
            string tbText = (sender as TextBox).Text;
            // Helper.param holds whatever the last mouse-down handler stored, either a parameter
            // or a constraint.
            if (Helper.param is DFXParameterExpression)
                isFactorConfigParm = (Helper.param as DFXParameterExpression).ConsiderAlertValue;
            // Without the alert flag, the dialog opens only when the parameter has an entry in
            // AvailableConfigParams and at least one of those is in its AllowedConfigParams.
            if (!isFactorConfigParm)
            {
                // The config parameters are filled for this parameter just before they are
                // checked.
                if (Helper.param is DFXParameterExpression)
                    rcfVM.FillAvailableConfigParams(Helper.param as DFXParameterExpression);
                // No entry for this parameter means there is nothing to offer, so no dialog is
                // opened.
                if (!rcfVM.AvailableConfigParams.ContainsKey(Helper.param as DFXParameterExpression))
                    return;
                if ((Helper.param is DFXParameterExpression)
                    && !rcfVM.AvailableConfigParams[Helper.param as DFXParameterExpression].Any(ac => (Helper.param as DFXParameterExpression).AllowedConfigParams.Contains(ac.ParamNamewithoutSymbol)))
                    return;
            }
            else if ((Helper.param is DFXParameterExpression) && ((Helper.param as DFXParameterExpression).ParamOperator == "=")
                    && (Helper.param is DFXParameterExpression)
                    && !rcfVM.AvailableConstraints.Any(ac => (Helper.param as DFXParameterExpression).AllowedConfigParams.Contains(ac.ParamNamewithoutSymbol)))
                return;
            // The dialog receives the box's current text and the alert flag; the fourth argument
            // is false here.
            addConstraint = new AddConstriant(this.rcfVM, tbText, isFactorConfigParm, false);
            addConstraint.Owner = this;
            // Same scale correction as for the value dialog: pixel coordinates from PointToScreen
            // are divided down to WPF units.
            double scalingFactor = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);
            Point cellLocation = currentCell.PointToScreen(new Point(0, 0));
            addConstraint.Left = cellLocation.X / scalingFactor;
            addConstraint.Top = (cellLocation.Y + this.currentCell.ActualHeight) / scalingFactor;
            // Helper.paramExpression is set before ShowDialog blocks, so the open dialog can be
            // reached through Helper.
            Helper.paramExpression = addConstraint;
            addConstraint.ShowDialog();
            // The validation marks are cleared only after the dialog closes, so the cell shows its
            // plain state once the value has been set.
            if (currentCell != null)
            {
                //Clear validation error
                currentCell.ClearValue(DataGridCell.BackgroundProperty);
                currentCell.SetValue(ToolTipService.IsEnabledProperty, false);
                currentCell.ToolTip = string.Empty;
            }
        }

        /// <summary>
        /// Concise Parameter Combobox selection changed event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void CbConciseParameter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty on the first selection, so the initial fill is ignored, and
            // choosing the option already applied is ignored too.
            if (currentCell != null && (sender as ComboBox).SelectedItem != null && !prevParamOption.Equals((sender as ComboBox).SelectedItem.ToString()) && e.RemovedItems.Count > 0)
            {
                // A header with a colon has the form prefix:name plus a 10-character suffix, so
                // the part after the colon loses its last 10 characters; for example,
                // "X:Speedabcdefghij" becomes "Speed". A header without a colon is used as it
                // stands.
                string paramName = currentCell.Column.Header.ToString().Contains(":") ? currentCell.Column.Header.ToString().Split(':')[1].Substring(0, currentCell.Column.Header.ToString().Split(':')[1].Length - 10) : currentCell.Column.Header.ToString();
                // The choice is recorded before it is applied, so a second event with the same
                // item is dropped.
                prevParamOption = (sender as ComboBox).SelectedItem.ToString();
                // The parameter with that name must exist in rcfVM.Parameters; its operator is
                // set, and the cell shows the operator text.
                rcfVM.Parameters.Where(p => p.ParamName.Equals(paramName)).FirstOrDefault().ParamOperator = (sender as ComboBox).SelectedItem.ToString();
                (currentCell.Content as TextBlock).Text = (sender as ComboBox).SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Concise Constraint Combobox selection changed event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void CbConciseConstraint_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The guards match the parameter handler, but prevConstOption is a separate record for
            // constraints.
            if (currentCell != null && (sender as ComboBox).SelectedItem != null && !prevConstOption.Equals((sender as ComboBox).SelectedItem.ToString()) && e.RemovedItems.Count > 0)
            {
                // Constraint headers must contain a colon; the name is the text after it minus the
                // last 10 characters.
                string constraintName = currentCell.Column.Header.ToString().Split(':')[1].Substring(0, currentCell.Column.Header.ToString().Split(':')[1].Length - 10);
                DFXConstraintData constraint = rcfVM.SelectedConstraints.Where(c => c.ConstraintName.Equals(constraintName)).FirstOrDefault();
                // When no selected constraint has that name, nothing changes, and prevConstOption
                // keeps its old value.
                if (constraint != null)
                {
                    prevConstOption = (sender as ComboBox).SelectedItem.ToString();
                    constraint.ConstraintSelectedOpearator = (sender as ComboBox).SelectedItem.ToString();
                    (currentCell.Content as TextBlock).Text = (sender as ComboBox).SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Constraints Combobox selection changed event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection is ignored when it equals previousCbValue, the last value applied by
            // this handler.
            if (currentCell != null && (sender as ComboBox).SelectedItem != null && !previousCbValue.Equals((sender as ComboBox).SelectedItem.ToString()))
            {
                // Spaces are removed from the header and, below, its dots too, then it is matched
                // against the combo's name; for example, "Con. Speed" must appear in the name as
                // "ConSpeed". Combos of other columns are ignored.
                string header = currentCell.Column.Header.ToString().Replace(" ", "");
                ComboBox cb = sender as ComboBox;
                if (cb != null && cb.Name.Contains(header.Replace(".", "")))
                {
                    // The combo's Tag must hold the boxed row index; an event from another row's
                    // combo changes nothing.
                    int tagValue = (int)cb.Tag;
                    if (tagValue == currentRow)
                    {
                        // The value is stored with the operator prefix when the constraint or
                        // parameter has its own operator; otherwise the plain item text is stored.
                        if (DataUtilities.currentConstraint != null && !DataUtilities.currentConstraint.UseCommonOperator && DataUtilities.currentConstraint.AllowedOperators.Count > 1)
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + DataUtilities.currentOperator.SelectedItem.ToString().PadRight(10, ' ') + cb.SelectedItem.ToString();
                        else if (DataUtilities.currentParameter != null && !DataUtilities.currentParameter.UseCommonOperator && DataUtilities.currentParameter.AllowedOperators.Count > 1)
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + DataUtilities.currentOperator.SelectedItem.ToString().PadRight(10, ' ') + cb.SelectedItem.ToString();
                        else
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = cb.SelectedItem.ToString();
                        // Dependent values are cleared only when a previous value existed, so the
                        // first pick in a cell keeps the other cells' values.
                        if (!string.IsNullOrEmpty(previousCbValue))
                            ClearDependentParameterValueSelection(currentCell.Column.Header.ToString());
                        // previousCbValue is updated after the clearing, so the next event is
                        // checked against this choice.
                        previousCbValue = (sender as ComboBox).SelectedItem.ToString();
                        //Clear validation error
                        currentCell.ClearValue(DataGridCell.BackgroundProperty);
                        currentCell.SetValue(ToolTipService.IsEnabledProperty, false);
                        currentCell.ToolTip = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the dependent parameter value selection
        /// </summary>
        /// <param name="constraintName">name of the constraint whose value has been changed by the user</param>        
        private void ClearDependentParameterValueSelection(string constraintName)
        {
            // Nothing is cleared unless the given name, here a column header, equals a selected
            // constraint's ConstraintName.
            if (rcfVM.SelectedConstraints.Any(c => c.ConstraintName == constraintName))
            {
                foreach (DFXParameterExpression parameter in rcfVM.Parameters)
                {
                    DFXParameterConstraint dtls = this.rcfVM.GetSingleParamExpressionDetails(parameter.ParamExpression);
                    // Each parameter's expression is looked up again, and its dependents are
                    // compared with the part of the name after its first dot.
                    if (dtls.DependentParamList != null 
                        && dtls.DependentParamList.Any(dp => dp.Name == constraintName.Split('.')[1]))
                    {
                        // Matching parameters have their column blanked in the current row only,
                        // since their old value may not fit the new constraint value.
                        rcfVM.ParameterAndConstraintsValues.Rows[currentRow][parameter.ParamName] = string.Empty;                        
                    }
                }
            }
        }

        /// <summary>
        /// Constraints value information Combobox selection changed event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Cb_SelectionValueInfoChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items here are DFXValueInfo objects; any other item type makes valInfo null, and the
            // event is then ignored.
            DFXValueInfo valInfo = (sender as ComboBox).SelectedItem as DFXValueInfo;
            // The guard compares previousCbValue with the item's DispValueInfo.
            if (valInfo != null && currentCell != null && (sender as ComboBox).SelectedItem != null && !previousCbValue.Equals(valInfo.DispValueInfo))
            {
                string header = currentCell.Column.Header.ToString().Replace(" ", "");
                ComboBox cb = sender as ComboBox;
                if (cb != null && cb.Name.Contains(header.Replace(".", "")))
                {
                    int tagValue = (int)cb.Tag;
                    if (tagValue == currentRow)
                    {
                        // previousCbValue is set from the item's ToString.
                        previousCbValue = (sender as ComboBox).SelectedItem.ToString();
                        // The stored value is the item's valueName, not its displayed text, with
                        // the operator prefix when the constraint or parameter has its own
                        // operator.
                        if (DataUtilities.currentConstraint != null && !DataUtilities.currentConstraint.UseCommonOperator && DataUtilities.currentConstraint.AllowedOperators.Count > 1)
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + DataUtilities.currentOperator.SelectedItem.ToString().PadRight(10, ' ') + valInfo.valueName;
                        else if (DataUtilities.currentParameter != null && !DataUtilities.currentParameter.UseCommonOperator && DataUtilities.currentParameter.AllowedOperators.Count > 1)
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + DataUtilities.currentOperator.SelectedItem.ToString().PadRight(10, ' ') + valInfo.valueName;
                        else
                            rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = valInfo.valueName;
                        //Clear validation error
                        currentCell.ClearValue(DataGridCell.BackgroundProperty);
                        currentCell.SetValue(ToolTipService.IsEnabledProperty, false);
                        currentCell.ToolTip = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Constraints Value Textbox TextChanged event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void Tb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Without an active cell the text is not stored, and the import validation is not run.
            if (currentCell != null)
            {
                // Each keystroke rewrites the whole cell, prefix included; for the operator "="
                // and text "5", the stored cell text is " =" padded to 11 characters, followed by
                // "5".
                if (DataUtilities.currentConstraint != null && !DataUtilities.currentConstraint.UseCommonOperator && DataUtilities.currentConstraint.AllowedOperators.Count > 1)
                    rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + DataUtilities.currentOperator.SelectedItem.ToString().PadRight(10, ' ') + (sender as TextBox).Text;
                else if (DataUtilities.currentParameter != null && !DataUtilities.currentParameter.UseCommonOperator && DataUtilities.currentParameter.AllowedOperators.Count > 1)
                    rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = " " + DataUtilities.currentOperator.SelectedItem.ToString().PadRight(10, ' ') + (sender as TextBox).Text;
                else
                    rcfVM.ParameterAndConstraintsValues.Rows[currentRow][currentCell.Column.Header.ToString()] = (sender as TextBox).Text;
                TextBox cb = sender as TextBox;
                // The validation step runs only for a real TextBox with text.
                if (cb == null || cb.Text == null) return;
                // Validation runs after the new text has been written to the row.
                HandleTextChangedValidationOnImport(cb);
            }
        }

        /// <summary>
        /// Parameters and constraints Textbox TextChanged event
        /// </summary>
        /// <param name="sender">event sender object</param>
        /// <param name="e">Event arguments</param>
        private void TbCP_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (currentCell != null)
            {
                // This writes to SelectedParametersAndConstraintsData, not to the values table;
                // the column name comes from the header with the same colon and 10-character rule
                // used for parameters.
                rcfVM.SelectedParametersAndConstraintsData.Rows[currentRow][currentCell.Column.Header.ToString().Contains(":") ? currentCell.Column.Header.ToString().Split(':')[1].Substring(0, currentCell.Column.Header.ToString().Split(':')[1].Length - 10) : currentCell.Column.Header.ToString()] = (sender as TextBox).Text;
                // Only the error background is cleared here; the tooltip state is left as it is.
                currentCell.ClearValue(DataGridCell.BackgroundProperty);
                // The values grid is enabled or disabled again after every change, since its state
                // depends on this data.
                EnableDisableValuesGrid();
            }
        }

        /// <summary>
        /// Gets fired when the parameters gets focus
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event arguments</param>
        private void ParamName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Any sender that is not a TextBox leaves oldParamName as it was.
            TextBox tbParam = sender as TextBox;
            if (tbParam != null)
            {
                // The name shown at focus is kept, so the entries can be found under it when the
                // box loses focus.
                oldParamName = tbParam.Text;
            }
        }

        /// <summary>
        /// Gets fired when the parameter loses focus
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void ParamName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Nothing is renamed when the selected list is null.
            TextBox tbParam = sender as TextBox;
            if (tbParam != null && rcfVM.SelectedParametersAndConstraints != null)
            {
                // Every entry with the old name is renamed, duplicates included; if the text did
                // not change, the names stay the same.
                foreach (var prm in rcfVM.SelectedParametersAndConstraints.Where(p => p.Name.Equals(oldParamName)))
                {
                    prm.Name = tbParam.Text;
                }
            }
        }

    }
}
