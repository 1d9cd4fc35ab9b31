/*
 * Builds a floating in-place editor over a cell of the combined parameter and constraint values
 * grid when the user presses the mouse on it. The handler finds the constraint or parameter whose
 * name matches the cell's column header, then uses that item's operator, value type and value list
 * to choose an editor. It either opens a modal ParamExpression dialog or lays a TextBox, ComboBox,
 * FilteredComboBox, or an operator-plus-value StackPanel over the cell inside gridValues. Each
 * overlay is recorded in imposedControls so that the next press removes it first. Other handlers
 * share the selection through fields of this window and through the static members of
 * DataUtilities and Helper.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Data;
using Microsoft.Win32;
using System.Security;
using System.Reflection.Emit;

namespace ElteNex
{
    public partial class RuleCreationFramework : Window
    {
        #region Datagrid Values event handlers

        /// <summary>
        /// Expects sender to be a DataGridCell. A right press only clears the overlay, and a Ctrl
        /// press starts drag-to-copy. Every other press may build a new editor. The editor is
        /// assembled in the local element and attached to gridValues only in the block at the end.
        /// So each early return, dialog path, type with no editor, or error status leaves the grid
        /// with no overlay. The previous overlay has already been removed by that point.
        /// </summary>
        private void ValuesCell_OnMouseDown(object sender, MouseEventArgs e)
        {
            // Any exception thrown anywhere below is swallowed by the final catch. The press is
            // then ignored without a message.
            try
            {
                // e may be null, for example when the handler is re-entered from code. In that
                // case the right-button test is skipped.
                if (e != null && e.RightButton == MouseButtonState.Pressed)
                {
                    // A right press removes every control that an earlier press placed over
                    // gridValues. It then stops without building a new editor, so right-click
                    // works as a dismiss gesture.
                    imposedControls.ForEach(c => gridValues.Children.Remove(c));
                    // The list is emptied after the removal so that the next press does not try to
                    // remove controls that are no longer children of gridValues.
                    imposedControls.Clear();
                    return;
                }
                // EnableDisableValuesGrid runs before IsReadOnly is read on the next line. Any
                // change it makes to the grid's read-only state is therefore seen by that test.
                EnableDisableValuesGrid();

                // A read-only values grid means editing is not open yet. The user gets the prompt
                // below, and any existing overlay stays in place because the clearing step comes
                // after this check.
                if (grdParametersAndConstraintsValues.IsReadOnly)
                {
                    System.Windows.MessageBox.Show("Please enter Default values first.", this.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                // Same clearing as for a right press, so at most one imposed editor exists at a
                // time. It happens before AddEmptyRow and before the sender is examined.
                imposedControls.ForEach(c => gridValues.Children.Remove(c));
                imposedControls.Clear();
                // AddEmptyRow is called on every left press that passes the read-only check, even
                // when the sender later turns out not to be a cell.
                rcfVM.AddEmptyRow();
                // A sender that is not a DataGridCell ends the handler here. The overlay has
                // already been cleared and AddEmptyRow has already run.
                var dgc = sender as DataGridCell;
                if (dgc == null)
                    return;

                // With Ctrl held, the press does not open an editor. It starts drag-to-copy: the
                // grid switches to single-cell selection and the cursor becomes a cross.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // Only the first Ctrl-press after cellForDragToCopy is cleared records the
                    // source cell. Later Ctrl-presses keep that first cell as the source.
                    if (cellForDragToCopy == null)
                        cellForDragToCopy = dgc;
                    grdParametersAndConstraintsValues.SelectionUnit = DataGridSelectionUnit.Cell;
                    // Mouse.OverrideCursor replaces the cursor for the whole application until it
                    // is reset. This handler does not reset it.
                    Mouse.OverrideCursor = Cursors.Cross;
                    return;
                }

                // Gives the cell's top-left corner in gridValues coordinates. It is the anchor for
                // the translation applied to the overlay at the end, and it is also stored in
                // dgcPoint.
                var locationFromScreen = dgc.TransformToAncestor(gridValues).Transform(new Point(0, 0));
                // Matching is by exact, case-sensitive equality with the header text.
                // FirstOrDefault yields null when no constraint has that name.
                var currentConstraint = rcfVM.SelectedConstraints.Where(c => c.ConstraintName.Equals(dgc.Column.Header.ToString())).FirstOrDefault();
                // If a header names both a constraint and a parameter, both blocks below run. The
                // parameter block can then replace the editor built by the constraint block.
                var currentParameter = rcfVM.Parameters.Where(c => c.ParamName.Equals(dgc.Column.Header.ToString())).FirstOrDefault();
                // Published through DataUtilities so that other handlers can see the item being
                // edited. The constraint branch later reads its expression through
                // DataUtilities.currentConstraint, which holds the same object as the local.
                DataUtilities.currentConstraint = currentConstraint;
                DataUtilities.currentParameter = currentParameter;
                // element collects the editor to be shown. If it is still null at the end, nothing
                // is placed over the cell.
                UIElement element = null;
                // currentCell is reset here and set again only on paths that build an editor.
                // After a dialog, a status message or an early return, it stays null.
                currentCell = null;
                // Remembers the cell before any early return, so operator handlers such as
                // Op_SelectionChanged can find the cell even when no editor is shown.
                cellForIndividualOperator = dgc;

                var specificRow = DataGridRow.GetRowContainingElement(dgc);
                // currentRow is the row index of the pressed cell. Both blocks use it: Helper
                // receives it and FilteredComboBox.Tag holds it.
                currentRow = specificRow.GetIndex();
                // These three are out-values filled by GUIApp.GetExpressionValueAndParamType.
                // valueType is later cast to the ValueType enum.
                bool isParamExpressionString = false;
                Int64 valueType = 0;
                Int64 paramType = 0;
                DFXParameterConstraint validParamExpressionDetails = null;

                // Called before the column's IsReadOnly test below, so any read-only state it sets
                // on columns is honoured by that test.
                DisableValuesColumnForParameterValue();

                // Read-only columns get no editor. The earlier side effects (clearing,
                // AddEmptyRow, shared state) have still happened.
                if (dgc.Column.IsReadOnly)
                    return;

                // The label column, identified by the resource header name, gets a plain text box
                // seeded with the cell's current text. This check is independent of the constraint
                // and parameter matches that follow.
                if (dgc.Column.Header.ToString().Equals(ElteNex.Properties.Resources.LabelColumnName))
                {
                    var tb = new TextBox();
                    // The fixed automation id lets UI automation tools find the overlay no matter
                    // which cell it covers. Every imposed control in this handler uses one of
                    // three such ids.
                    tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                    // MAX_LABEL_LENGTH caps typed input. Text copied in from the cell is assigned
                    // directly and is not shortened by MaxLength.
                    tb.MaxLength = MAX_LABEL_LENGTH;
                    tb.Loaded += TbValuesLabel_Loaded;
                    tb.TextChanged += TbValuesLabel_TextChanged;
                    tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                    // The cell content can be a TextBox or a TextBlock depending on its state.
                    // Both are read so the overlay starts with what the cell shows. Any other
                    // content leaves the box empty.
                    if (dgc.Content is TextBox)
                    {
                        tb.Text = (((TextBox)dgc.Content).Text);
                    }
                    else if (dgc.Content is TextBlock)
                    {
                        tb.Text = (((TextBlock)dgc.Content).Text);
                    }
                    // The name is "imposed" plus a timestamp down to ten-thousandths of a second,
                    // which keeps it a valid WPF Name. For example, a press at 14:05:09.1234 on a
                    // given day yields a name ending in 1405091234.
                    tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                    tb.Height = dgc.ActualHeight;
                    // One extra unit of width over the cell, apparently so the box covers the
                    // cell's right edge. The Bool editors below do the same.
                    tb.Width = dgc.ActualWidth + 1;
                    element = tb;
                    // Carries the cell's Tag over to the box, so handlers attached to it can read
                    // whatever the cell carried.
                    tb.Tag = dgc.Tag;
                    currentCell = dgc;
                }

                //----------Constraints-----------------
                if (currentConstraint != null)
                {
                    // Takes this branch when the constraint's operator is "any" (case-insensitive)
                    // and the cell does not already start with an explicit, non-"any" supported
                    // operator. The cell text stores the operator in its first 11 characters,
                    // padded with spaces, and the value after them. With per-cell operators,
                    // "range      10-20" (range plus six spaces) would give operator "range" and
                    // value "10-20".
                    if (currentConstraint.ConstraintSelectedOpearator.ToLower() == "any" &&
                        !(!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1 && dgc.Content is TextBlock &&
                          ((TextBlock)dgc.Content).Text.Length >= 11 &&
                          currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim()) &&
                          ((TextBlock)dgc.Content).Text.Substring(0, 11).Trim().ToLower() != "any"))
                    {
                        // Per-cell operators are in use when the constraint does not use the
                        // common operator and allows more than one operator. In that case an
                        // operator combo is shown. Otherwise the value is picked in a
                        // ParamExpression dialog.
                        if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                        {
                            // The operator combo is read-only (not editable). Op_SelectionChanged
                            // reacts to a new operator, and DataUtilities.currentOperator exposes
                            // the combo to other code.
                            var cbOpetaror = new ComboBox();
                            cbOpetaror.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                            cbOpetaror.IsEditable = false;
                            cbOpetaror.IsTextSearchEnabled = false;
                            // Items come straight from AllowedOperators. Pre-selecting a string
                            // that is not in that list leaves SelectedItem null.
                            cbOpetaror.ItemsSource = currentConstraint.AllowedOperators;
                            cbOpetaror.Name = "imposedop" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                            cbOpetaror.SelectionChanged += Op_SelectionChanged;
                            cbOpetaror.Height = dgc.ActualHeight;                            
                            // The operator combo is a fixed 70 units wide. Value editors beside it
                            // are narrowed by 70 so the pair fits the cell: a 180-wide cell gives
                            // a 70 combo and a 110 box.
                            cbOpetaror.Width = 70;
                            // Pre-selects the operator parsed from the cell's first 11 characters
                            // when it is a supported operator. Otherwise it falls back to the
                            // constraint's selected operator.
                            if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                cbOpetaror.SelectedItem = (((TextBlock)dgc.Content).Text.Substring(0, 11).Trim());
                            else
                                cbOpetaror.SelectedItem = currentConstraint.ConstraintSelectedOpearator;

                            // Published before the "any" test, so the shared reference points to
                            // this combo even when the handler re-enters below.
                            DataUtilities.currentOperator = cbOpetaror;
                            // When the chosen operator is "any", the value part is shown in a
                            // read-only box next to the operator combo. Tb_PreviewMouseDown
                            // handles presses on that box.
                            if (cbOpetaror.SelectedItem != null && cbOpetaror.SelectedItem.ToString().ToLower() == "any")
                            {
                                var tb = new TextBox();
                                tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                // Strips the 11-character operator prefix when present. Otherwise
                                // the whole cell text is shown as the value.
                                if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                    (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                    tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                else
                                    tb.Text = ((TextBlock)dgc.Content).Text;
                                tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                tb.TextChanged += this.Tb_TextChanged;
                                tb.PreviewMouseDown += this.Tb_PreviewMouseDown;
                                // The value box cannot be typed into. Its content changes only
                                // through the handlers attached above.
                                tb.IsReadOnly = true;
                                tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                tb.Height = dgc.ActualHeight;                                
                                // The box takes the full cell width and is narrowed by the combo's
                                // 70 only when the cell is wider than 70. A cell 70 or narrower
                                // leaves the pair wider than the cell.
                                tb.Width = dgc.ActualWidth;
                                if (dgc.ActualWidth > 70)
                                    tb.Width = dgc.ActualWidth - 70;
                                tb.Tag = dgc.Tag;
                                StackPanel sp = new StackPanel();
                                sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                sp.Orientation = Orientation.Horizontal;
                                sp.VerticalAlignment = VerticalAlignment.Center;
                                sp.Height = dgc.ActualHeight;
                                sp.Width = dgc.ActualWidth;
                                sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                sp.Children.Add(cbOpetaror);
                                sp.Children.Add(tb);
                                element = sp;
                            }
                            else
                            {
                                // When the pre-selected operator is not "any", the whole handler
                                // runs again with the same sender and event. That re-run clears
                                // controls, re-reads the constraint and repeats every decision
                                // from the top. Its overlay, if any, is the one that remains.
                                ValuesCell_OnMouseDown(sender, e);
                            }
                        }
                        else
                        {
                            // values stays null unless the expression details supply a non-empty
                            // list. The dialog receives either a real list or null, never an empty
                            // list.
                            List<string> values = null;

                            // The null second argument means no other values are passed to the
                            // lookup for a constraint. The parameter dialog path makes the same
                            // call.
                            validParamExpressionDetails = rcfVM.GetSingleParamExpressionDetails(currentConstraint.ConstraintExpression.Trim(), null);
                            if (validParamExpressionDetails != null && validParamExpressionDetails.Values != null && validParamExpressionDetails.Values.Count != 0)
                            {
                                values = validParamExpressionDetails.Values;
                            }

                            // Helper's static fields are set before the dialog is constructed, so
                            // the dialog can find this constraint, cell and row. The flags mark
                            // this as a value expression, not a default one.
                            Helper.param = currentConstraint;
                            Helper.paramExpCell = dgc;
                            Helper.currentRow = currentRow;
                            Helper.isParamValueExpression = true;
                            Helper.isParamDefaultExpression = false;
                            // The third constructor argument is false on both dialog paths in this
                            // handler.
                            ParamExpression p = new ParamExpression(rcfVM, values, false);
                            p.Owner = this;
                            // PointToScreen returns device pixels. The dialog's top-left is placed
                            // at the cell's left edge, one cell height below its top.
                            var pt = dgc.PointToScreen(new Point(0, 0));
                            p.Left = pt.X;
                            p.Top = pt.Y + dgc.ActualHeight;
                            // ShowDialog blocks until the dialog closes. element stays null, so no
                            // overlay is added afterwards.
                            p.ShowDialog();
                        }
                    }
                    else
                    {
                        // Fills valueType, paramType and isParamExpressionString by reference from
                        // the constraint's trimmed expression. Only valueType and the string flag
                        // are used in this branch.
                        GUIApp.GetExpressionValueAndParamType(DataUtilities.currentConstraint.ConstraintExpression.Trim(), ref valueType, ref paramType, ref isParamExpressionString);
                        // valueType is a 64-bit number but the enum cast goes through int. The
                        // enum value is stored on the constraint, and the switch further down
                        // reads it back.
                        DataUtilities.currentConstraint.ConstraintValueType = (ValueType)(int)valueType;
                        // Expression details are fetched only for string-type expressions. For
                        // other types the details stay null, which the status switch treats as
                        // success.
                        if (isParamExpressionString)
                            validParamExpressionDetails = rcfVM.GetSingleParamExpressionDetails(currentConstraint.ConstraintExpression.Trim(), null);

                        // Replaces the constraint's value list only when details exist. Otherwise
                        // the list the constraint already had is kept and decides between a value
                        // combo and a type-based editor.
                        if (validParamExpressionDetails != null)
                            currentConstraint.Values = validParamExpressionDetails.Values;

                        // A null result is treated as DFX_PARAM_OK, so non-string expressions
                        // still reach the type-based editors. Each failing status only shows a
                        // message and builds no editor.
                        switch (validParamExpressionDetails == null ? DFXParamStatus.DFX_PARAM_OK : (DFXParamStatus)validParamExpressionDetails.ParamStatus)
                        {
                            case DFXParamStatus.DFX_PARAM_OK:
                                // A non-empty value list gives a drop-down of values. An empty or
                                // null list falls through to the editor chosen by the constraint's
                                // value type.
                                if (currentConstraint.Values != null && currentConstraint.Values.Count != 0)
                                {
                                    // This combo becomes the operator selector only under per-cell
                                    // operators. Otherwise it stays empty with nothing selected,
                                    // so the "any" test below fails and it is never added to a
                                    // panel.
                                    var cbValues = new ComboBox();
                                    cbValues.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                    // Same per-cell operator rule and prefix parsing as the dialog
                                    // branch above. Here the operator combo later sits beside a
                                    // value list instead of a dialog.
                                    if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                                    {
                                        cbValues.IsEditable = false;
                                        cbValues.IsTextSearchEnabled = false;
                                        cbValues.ItemsSource = currentConstraint.AllowedOperators;
                                        cbValues.Name = "imposedop" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                        cbValues.SelectionChanged += Op_SelectionChanged;
                                        cbValues.Height = dgc.ActualHeight;
                                        cbValues.Width = 70;
                                        if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                            (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                            cbValues.SelectedItem = (((TextBlock)dgc.Content).Text.Substring(0, 11).Trim());
                                        else
                                            cbValues.SelectedItem = currentConstraint.ConstraintSelectedOpearator;
                                        DataUtilities.currentOperator = cbValues;
                                    }

                                    // An "any" operator again gives a read-only value box rather
                                    // than a pick list, in the same layout as the dialog branch.
                                    if (cbValues.SelectedItem != null && cbValues.SelectedItem.ToString().ToLower() == "any")
                                    {
                                        var tb = new TextBox();
                                        tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                        if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                            (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                            tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                        else
                                            tb.Text = ((TextBlock)dgc.Content).Text;
                                        tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                        tb.TextChanged += this.Tb_TextChanged;
                                        tb.PreviewMouseDown += this.Tb_PreviewMouseDown;
                                        tb.IsReadOnly = true;
                                        tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                        tb.Height = dgc.ActualHeight;
                                        tb.Width = dgc.ActualWidth;
                                        if (dgc.ActualWidth > 70)
                                            tb.Width = dgc.ActualWidth - 70;
                                        tb.Tag = dgc.Tag;
                                        StackPanel sp = new StackPanel();
                                        sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                        sp.Orientation = Orientation.Horizontal;
                                        sp.VerticalAlignment = VerticalAlignment.Center;
                                        sp.Height = dgc.ActualHeight;
                                        sp.Width = dgc.ActualWidth;
                                        sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                        sp.Children.Add(cbValues);
                                        sp.Children.Add(tb);
                                        element = sp;
                                    }
                                    else
                                    {
                                        // FilteredComboBox is editable and searches from the first
                                        // typed character (MinimumSearchLength 1). The built-in
                                        // text search is turned off, so filtering is left to the
                                        // control itself.
                                        FilteredComboBox cbValuesWithFilter = new FilteredComboBox();
                                        cbValuesWithFilter.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                        cbValuesWithFilter.IsEditable = true;
                                        cbValuesWithFilter.IsTextSearchEnabled = false;
                                        cbValuesWithFilter.MinimumSearchLength = 1;
                                        // The Tag holds the row index rather than the cell's Tag,
                                        // so selection handlers can tell which row the value
                                        // belongs to.
                                        cbValuesWithFilter.Tag = currentRow;

                                        // With a display unit, each raw value is wrapped in
                                        // DFXValueInfo. The list then shows DispValueInfo text
                                        // while SelectedValue works with ValueName.
                                        if (currentConstraint.Values != null && currentConstraint.DisplayUnit != null)
                                        {
                                            DFXValueInfo dispVal = null;
                                            // Under per-cell operators the operator prefix is
                                            // removed, so the comparison with valueName below uses
                                            // only the value part of the cell text.
                                            string cellText = ((TextBlock)dgc.Content).Text;
                                            if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1 && ((TextBlock)dgc.Content).Text.Length >= 11 && currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim()))
                                                cellText = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                            // paramValuesWithDisplayInfo is one list kept by the
                                            // window. It is cleared and refilled on each such
                                            // press, and the new combo's ItemsSource points at it.
                                            paramValuesWithDisplayInfo.Clear();

                                            // All values are wrapped in order. If several match
                                            // the cell text, the last match becomes the
                                            // pre-selected item.
                                            for (int k = 0; k < currentConstraint.Values.Count; k++)
                                            {
                                                DFXValueInfo val = new DFXValueInfo(currentConstraint.Values[k], currentConstraint.DisplayUnit);

                                                paramValuesWithDisplayInfo.Add(val);

                                                if (val.valueName.Equals(cellText))
                                                    dispVal = val;
                                            }
                                            cbValuesWithFilter.ItemsSource = paramValuesWithDisplayInfo;
                                            cbValuesWithFilter.DisplayMemberPath = "DispValueInfo";
                                            cbValuesWithFilter.SelectedValuePath = "ValueName";
                                            cbValuesWithFilter.SelectionChanged += Cb_SelectionValueInfoChanged;
                                            // With no match, nothing is pre-selected and the combo
                                            // opens empty.
                                            if (dispVal != null)
                                                cbValuesWithFilter.SelectedValue = dispVal.ValueName;
                                        }
                                        else
                                        {
                                            // Without a display unit the raw strings are the
                                            // items. Cb_SelectionChanged handles choices instead
                                            // of Cb_SelectionValueInfoChanged.
                                            cbValuesWithFilter.ItemsSource = currentConstraint.Values;
                                            cbValuesWithFilter.SelectionChanged += Cb_SelectionChanged;

                                            if (currentConstraint.Values != null)
                                            {
                                                // The same prefix stripping, guarded here by a
                                                // TextBlock type check. The selected value is then
                                                // the bare value when an operator prefix is present.
                                                if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1 && dgc.Content is TextBlock &&
                                                    (((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                    (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                {
                                                    cbValuesWithFilter.SelectedValue = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                                }
                                                else
                                                    cbValuesWithFilter.SelectedValue = ((TextBlock)dgc.Content).Text;
                                            }
                                        }

                                        // previousCbValue is reset for every new value combo,
                                        // before its handlers are attached.
                                        previousCbValue = string.Empty;
                                        cbValuesWithFilter.PreviewKeyDown += ValuesCell_OnKeyDown;
                                        cbValuesWithFilter.Loaded += this.Cb_Loaded;
                                        // The column header is appended with dots and spaces
                                        // removed, because a WPF element Name may not contain
                                        // those characters.
                                        cbValuesWithFilter.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + dgc.Column.Header.ToString().Replace(".", "").Replace(" ", "") ;
                                        cbValuesWithFilter.Height = dgc.ActualHeight;
                                        cbValuesWithFilter.Width = dgc.ActualWidth;

                                        // A Binding with no path binds to the item container's
                                        // DataContext, which is the item itself. Each drop-down
                                        // entry therefore gets a tooltip showing that item, useful
                                        // when entries are wider than the cell.
                                        Style s = new Style(typeof(ComboBoxItem));
                                        Setter setter = new Setter
                                        {
                                            Property = FrameworkElement.ToolTipProperty,
                                            Value = new Binding()
                                        };
                                        s.Setters.Add(setter);
                                        cbValuesWithFilter.ItemContainerStyle = s;

                                        // Under per-cell operators the value list shares the cell
                                        // with the 70-wide operator combo. Otherwise the list
                                        // alone is the editor.
                                        if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                                        {
                                            if (dgc.ActualWidth > 70)
                                                cbValuesWithFilter.Width = dgc.ActualWidth - 70;
                                        }
                                        else
                                            element = cbValuesWithFilter;


                                        // Wraps the operator combo and the value list side by
                                        // side. This replaces the list-only element when per-cell
                                        // operators are in use.
                                        if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                                        {

                                            StackPanel sp = new StackPanel();
                                            sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                            sp.Orientation = Orientation.Horizontal;
                                            sp.VerticalAlignment = VerticalAlignment.Center;
                                            sp.Height = dgc.ActualHeight;
                                            sp.Width = dgc.ActualWidth;
                                            sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            sp.Children.Add(cbValues);
                                            sp.Children.Add(cbValuesWithFilter);
                                            element = sp;
                                        }
                                    }
                                }
                                else
                                {
                                    // With no usable value list, the editor depends on the value
                                    // type. Numeric and string types get a text box, Bool gets
                                    // Yes/No, and all other types get no editor.
                                    switch (currentConstraint.ConstraintValueType)
                                    {
                                        // DFM_NOTYPE, date-time, colour, custom and unknown types
                                        // leave element null, so pressing such a cell shows
                                        // nothing.
                                        case ValueType.DFM_NOTYPE:
                                            break;
                                        case ValueType.DFM_INT:
                                        case ValueType.DFM_LONG:
                                        case ValueType.DFM_DOUBLE:
                                        case ValueType.DFM_CSTRINGPTR:
                                            // The operator combo here reads the prefix from either
                                            // a TextBlock or a TextBox, because the cell content
                                            // type can vary for typed values.
                                            var cbValues = new ComboBox();
                                            cbValues.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                            if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                                            {
                                                cbValues.IsEditable = false;
                                                cbValues.IsTextSearchEnabled = false;
                                                cbValues.ItemsSource = currentConstraint.AllowedOperators;
                                                cbValues.Name = "imposedop" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                cbValues.SelectionChanged += Op_SelectionChanged;
                                                cbValues.Height = dgc.ActualHeight;
                                                cbValues.Width = 70;
                                                // Content that is neither a TextBlock nor a TextBox
                                                // leaves the operator combo with no selection.
                                                if (dgc.Content is TextBlock)
                                                {
                                                    if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                        (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                        cbValues.SelectedItem = (((TextBlock)dgc.Content).Text.Substring(0, 11).Trim());
                                                    else
                                                        cbValues.SelectedItem = currentConstraint.ConstraintSelectedOpearator;
                                                }
                                                else if (dgc.Content is TextBox)
                                                {
                                                    if ((((TextBox)dgc.Content).Text.Length >= 11) &&
                                                        (currentConstraint.ConstraintSupportedOperators.Contains(((TextBox)dgc.Content).Text.Substring(0, 11).Trim())))
                                                        cbValues.SelectedItem = (((TextBox)dgc.Content).Text.Substring(0, 11).Trim());
                                                    else
                                                        cbValues.SelectedItem = currentConstraint.ConstraintSelectedOpearator;
                                                }
                                                DataUtilities.currentOperator = cbValues;
                                            }

                                            // An "any" operator makes the value read-only, as in
                                            // the list-based paths.
                                            if (cbValues.SelectedItem != null && cbValues.SelectedItem.ToString().ToLower() == "any")
                                            {
                                                var tb = new TextBox();
                                                tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                                if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                    (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                    tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                                else
                                                    tb.Text = ((TextBlock)dgc.Content).Text;
                                                tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                                tb.TextChanged += this.Tb_TextChanged;
                                                tb.PreviewMouseDown += this.Tb_PreviewMouseDown;
                                                tb.IsReadOnly = true;
                                                tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                tb.Height = dgc.ActualHeight;                                            
                                                tb.Width = dgc.ActualWidth;
                                                if (dgc.ActualWidth > 70)
                                                    tb.Width = dgc.ActualWidth - 70;
                                                tb.Tag = dgc.Tag;
                                                StackPanel sp = new StackPanel();
                                                sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                                sp.Orientation = Orientation.Horizontal;
                                                sp.VerticalAlignment = VerticalAlignment.Center;
                                                sp.Height = dgc.ActualHeight;
                                                sp.Width = dgc.ActualWidth;
                                                sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                sp.Children.Add(cbValues);
                                                sp.Children.Add(tb);
                                                element = sp;
                                            }
                                            else
                                            {
                                                // For a concrete operator the value is an editable
                                                // box. Tb_PreviewTextInput screens typed text and
                                                // Tb_Loaded runs when the box first appears.
                                                var tb = new TextBox();
                                                tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                                // The text is copied from whichever content type the
                                                // cell holds, without the operator prefix when
                                                // per-cell operators are used.
                                                if (dgc.Content is TextBox)
                                                {
                                                    if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1 && (((TextBox)dgc.Content).Text.Length >= 11) &&
                                                        (currentConstraint.ConstraintSupportedOperators.Contains(((TextBox)dgc.Content).Text.Substring(0, 11).Trim())))
                                                    {
                                                        tb.Text = ((TextBox)dgc.Content).Text.Substring(11, ((TextBox)dgc.Content).Text.Length - 11);
                                                    }
                                                    else
                                                        tb.Text = ((TextBox)dgc.Content).Text;
                                                }
                                                else if (dgc.Content is TextBlock)
                                                {
                                                    if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1 && (((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                        (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                    {
                                                        tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                                    }
                                                    else
                                                        tb.Text = ((TextBlock)dgc.Content).Text;
                                                }
                                                tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                                tb.TextChanged += this.Tb_TextChanged;
                                                // Unlike the read-only "any" boxes, this box takes
                                                // typed input and has no PreviewMouseDown handler.
                                                tb.PreviewTextInput += this.Tb_PreviewTextInput;
                                                tb.Loaded += this.Tb_Loaded;
                                                tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                tb.Height = dgc.ActualHeight;
                                                tb.Width = dgc.ActualWidth;
                                                // Width and placement follow the same rule as the
                                                // value lists: narrowed beside the operator combo,
                                                // or used alone as the whole editor.
                                                if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                                                {
                                                    if (dgc.ActualWidth > 70)
                                                        tb.Width = dgc.ActualWidth - 70;
                                                }
                                                else
                                                    element = tb;
                                                tb.Tag = dgc.Tag;

                                                if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1)
                                                {
                                                    StackPanel sp = new StackPanel();
                                                    sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                                    sp.Orientation = Orientation.Horizontal;
                                                    sp.VerticalAlignment = VerticalAlignment.Center;
                                                    sp.Height = dgc.ActualHeight;
                                                    sp.Width = dgc.ActualWidth;
                                                    sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                    sp.Children.Add(cbValues);
                                                    sp.Children.Add(tb);
                                                    element = sp;
                                                }
                                            }
                                            break;
                                        // Bool values are chosen from the fixed strings "Yes" and
                                        // "No" in a filtered combo. The row index is kept in Tag,
                                        // as for value lists.
                                        case ValueType.DFM_BOOL:
                                            var cb = new FilteredComboBox();
                                            cb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                            cb.Tag = currentRow;
                                            List<String> items = new List<String>() { "Yes", "No" };
                                            cb.ItemsSource = items;
                                            // Pre-selection works only when the stored value text
                                            // (after any operator prefix) equals "Yes" or "No"
                                            // exactly. Otherwise nothing is selected.
                                            if (!currentConstraint.UseCommonOperator && currentConstraint.AllowedOperators.Count > 1 && (((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                (currentConstraint.ConstraintSupportedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                cb.SelectedValue = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                            else
                                                cb.SelectedValue = ((TextBlock)dgc.Content).Text;
                                            cb.IsEditable = true;
                                            cb.IsTextSearchEnabled = false;
                                            cb.MinimumSearchLength = 1;
                                            previousCbValue = string.Empty;
                                            cb.SelectionChanged += this.Cb_SelectionChanged;
                                            cb.PreviewKeyDown += ValuesCell_OnKeyDown;                                        
                                            cb.Loaded += this.Cb_Loaded;
                                            cb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + dgc.Column.Header.ToString().Replace(".", "").Replace(" ", "");
                                            cb.Height = dgc.ActualHeight;
                                            // Bool editors have no operator combo beside them,
                                            // even when per-cell operators are allowed. They span
                                            // the cell plus one unit.
                                            cb.Width = dgc.ActualWidth + 1;
                                            Style s2 = new Style(typeof(ComboBoxItem));
                                            Setter setter2 = new Setter
                                            {
                                                Property = FrameworkElement.ToolTipProperty,
                                                Value = new Binding()
                                            };
                                            s2.Setters.Add(setter2);
                                            cb.ItemContainerStyle = s2;
                                            element = cb;
                                            break;
                                        case ValueType.DFM_COLEDATETIMEPTR:
                                            break;
                                        case ValueType.DFM_COLORREF:
                                            break;
                                        case ValueType.DFM_CUSTOM:
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            // Error statuses show a message that quotes the constraint expression.
                            // element stays null, so the cell gets no editor.
                            case DFXParamStatus.DFX_PARAM_NOT_SUPPORTED:
                                System.Windows.MessageBox.Show("'" + currentConstraint.ConstraintExpression + "' is not supported.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                break;
                            case DFXParamStatus.DFX_PARAM_NOT_FOUND_IN_DB:
                                System.Windows.MessageBox.Show("Values not found in database for '" + currentConstraint.ConstraintExpression + "'.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                break;
                            case DFXParamStatus.DFM_PARAM_EXTRACTION_FAILED:
                                System.Windows.MessageBox.Show("Values extraction failed for '" + currentConstraint.ConstraintExpression + "'.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                break;
                            case DFXParamStatus.DFX_PARAM_FAILED:
                                System.Windows.MessageBox.Show("'" + currentConstraint.ConstraintExpression + "' failed.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                break;
                        }


                    }

                }


                // The parameter block mirrors the constraint block. The difference is that prefix
                // checks use AllowedOperators, the operator comes from ParamOperator, and the
                // dependent-constraint values feed the lookup.
                if (currentParameter != null)
                {
                    // Same "any" rule as for constraints. A cell that already holds a valid
                    // non-"any" operator prefix skips the dialog and the "any" operator combo.
                    if (currentParameter.ParamOperator.ToLower() == "any" &&
                        !(!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1 && dgc.Content is TextBlock &&
                          ((TextBlock)dgc.Content).Text.Length >= 11 &&
                          currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim()) &&
                          ((TextBlock)dgc.Content).Text.Substring(0, 11).Trim().ToLower() != "any"))
                    {
                        // Per-cell operators show the operator combo. Otherwise the value is
                        // picked in the ParamExpression dialog.
                        if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                        {
                            var cbOpetaror = new ComboBox();
                            cbOpetaror.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                            cbOpetaror.IsEditable = false;
                            cbOpetaror.IsTextSearchEnabled = false;
                            cbOpetaror.ItemsSource = currentParameter.AllowedOperators;
                            cbOpetaror.Name = "imposedop" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                            cbOpetaror.SelectionChanged += Op_SelectionChanged;
                            cbOpetaror.Height = dgc.ActualHeight;                            
                            cbOpetaror.Width = 70;
                            // Pre-selects the cell's operator prefix when it is in
                            // AllowedOperators, otherwise the parameter's own operator.
                            if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                cbOpetaror.SelectedItem = (((TextBlock)dgc.Content).Text.Substring(0, 11).Trim());
                            else
                                cbOpetaror.SelectedItem = currentParameter.ParamOperator;

                            DataUtilities.currentOperator = cbOpetaror;
                            if (cbOpetaror.SelectedItem != null && cbOpetaror.SelectedItem.ToString().ToLower() == "any")
                            {
                                var tb = new TextBox();
                                tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                    (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                    tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                else
                                    tb.Text = ((TextBlock)dgc.Content).Text;
                                tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                tb.TextChanged += this.Tb_TextChanged;
                                // Parameter "any" boxes use Tb_Param_PreviewMouseDown rather than
                                // the constraint handler.
                                tb.PreviewMouseDown += this.Tb_Param_PreviewMouseDown;
                                tb.IsReadOnly = true;
                                tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                tb.Height = dgc.ActualHeight;                                
                                tb.Width = dgc.ActualWidth;
                                if (dgc.ActualWidth > 70)
                                    tb.Width = dgc.ActualWidth - 70;
                                tb.Tag = dgc.Tag;
                                StackPanel sp = new StackPanel();
                                sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                sp.Orientation = Orientation.Horizontal;
                                sp.VerticalAlignment = VerticalAlignment.Center;
                                sp.Height = dgc.ActualHeight;
                                sp.Width = dgc.ActualWidth;
                                sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                sp.Children.Add(cbOpetaror);
                                sp.Children.Add(tb);
                                element = sp;
                            }
                            else
                            {
                                // As in the constraint block, a non-"any" pre-selected operator
                                // re-runs the whole handler with the same arguments.
                                ValuesCell_OnMouseDown(sender, e);
                            }
                        }
                        else
                        {
                            List<string> values = null;

                            // Builds the dialog's value list the same way as for constraints. A
                            // null or empty list reaches the dialog as null.
                            validParamExpressionDetails = rcfVM.GetSingleParamExpressionDetails(currentParameter.ParamExpression.Trim(), null);
                            if (validParamExpressionDetails != null && validParamExpressionDetails.Values != null && validParamExpressionDetails.Values.Count != 0)
                            {
                                values = validParamExpressionDetails.Values;
                            }

                            Helper.param = currentParameter;
                            Helper.paramExpCell = dgc;
                            Helper.currentRow = currentRow;
                            Helper.isParamValueExpression = true;
                            Helper.isParamDefaultExpression = false;
                            // Helper's static fields are set just above, before construction, so
                            // the dialog sees this parameter, cell and row.
                            ParamExpression p = new ParamExpression(rcfVM, values, false);
                            p.Owner = this;
                            // Estimates the display scale by comparing the primary screen's
                            // working area in device pixels with the screen size in
                            // device-independent units. The larger of the width and height ratios
                            // is used. At 150% scaling on a 1920×1080 screen with a 40-pixel
                            // taskbar: 1920/1280 = 1.5 and 1040/720 ≈ 1.44, so dpi is 1.5.
                            double dpi = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);
                            // PointToScreen gives device pixels. Dividing by dpi converts them to
                            // the units of Window.Left and Top: a cell corner at (300, 450) pixels
                            // with dpi 1.5 places the dialog at 200 across.
                            var pt = dgc.PointToScreen(new Point(0, 0));
                            p.Left = pt.X/ dpi;
                            p.Top =(pt.Y + dgc.ActualHeight)/ dpi;
                            p.ShowDialog();
                        }
                    }
                    else
                    {
                        // The value type is read before any value lookup, so Bool parameters get
                        // the Yes/No editor without querying expression details.
                        GUIApp.GetExpressionValueAndParamType(DataUtilities.currentParameter.ParamExpression.Trim(), ref valueType, ref paramType, ref isParamExpressionString);
                        // The 64-bit value type is cast through int to the ValueType enum before
                        // comparing with DFM_BOOL.
                        if ((ValueType)((int)valueType) == ValueType.DFM_BOOL)
                        {
                            var cb = new FilteredComboBox();
                            cb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                            cb.Tag = currentRow;
                            List<String> items = new List<String>() { "Yes", "No" };
                            cb.ItemsSource = items;
                            if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1 && (((TextBlock)dgc.Content).Text.Length >= 11) &&
                                (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                cb.SelectedValue = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                            else
                                cb.SelectedValue = ((TextBlock)dgc.Content).Text;
                            cb.IsEditable = true;
                            cb.IsTextSearchEnabled = false;
                            cb.MinimumSearchLength = 1;
                            previousCbValue = string.Empty;
                            cb.SelectionChanged += this.Cb_SelectionChanged;
                            cb.PreviewKeyDown += ValuesCell_OnKeyDown;
                            cb.Loaded += this.Cb_Loaded;
                            cb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + dgc.Column.Header.ToString().Replace(".", "").Replace(" ", "");
                            cb.Height = dgc.ActualHeight;
                            cb.Width = dgc.ActualWidth + 1;
                            Style s = new Style(typeof(ComboBoxItem));
                            Setter setter = new Setter
                            {
                                Property = FrameworkElement.ToolTipProperty,
                                Value = new Binding()
                            };
                            s.Setters.Add(setter);
                            cb.ItemContainerStyle = s;
                            element = cb;
                        }
                        else
                        {
                            // Non-Bool parameters pass the values returned by
                            // GetDependentConstraintValues for this expression and row into the
                            // lookup. The value list can therefore change from row to row.
                            validParamExpressionDetails = rcfVM.GetSingleParamExpressionDetails(currentParameter.ParamExpression.Trim(), GetDependentConstraintValues(currentParameter.ParamExpression.Trim(), currentRow));
                            // The status is read without a null test on the details, so a null
                            // result ends in the outer catch and shows no editor.
                            switch ((DFXParamStatus)validParamExpressionDetails.ParamStatus)
                            {
                                case DFXParamStatus.DFX_PARAM_OK:
                                    // A non-empty value list gives an operator-and-value pick
                                    // list. Otherwise a typed text box is shown, regardless of the
                                    // parameter's value type.
                                    if (validParamExpressionDetails != null && validParamExpressionDetails.Values != null && validParamExpressionDetails.Values.Count != 0)
                                    {
                                        var cbValues = new ComboBox();
                                        cbValues.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                        // Same operator combo construction as in the other paths,
                                        // reading the prefix only from TextBlock content.
                                        if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                                        {
                                            cbValues.IsEditable = false;
                                            cbValues.IsTextSearchEnabled = false;
                                            cbValues.ItemsSource = currentParameter.AllowedOperators;
                                            cbValues.Name = "imposedop" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            cbValues.SelectionChanged += Op_SelectionChanged;
                                            cbValues.Height = dgc.ActualHeight;
                                            cbValues.Width = 70;
                                            if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                cbValues.SelectedItem = (((TextBlock)dgc.Content).Text.Substring(0, 11).Trim());
                                            else
                                                cbValues.SelectedItem = currentParameter.ParamOperator;
                                            DataUtilities.currentOperator = cbValues;
                                        }
                                        if (cbValues.SelectedItem != null && cbValues.SelectedItem.ToString().ToLower() == "any")
                                        {
                                            var tb = new TextBox();
                                            tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                            if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                            else
                                                tb.Text = ((TextBlock)dgc.Content).Text;
                                            tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                            tb.TextChanged += this.Tb_TextChanged;
                                            tb.PreviewMouseDown += this.Tb_Param_PreviewMouseDown;
                                            tb.IsReadOnly = true;
                                            tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            tb.Height = dgc.ActualHeight;
                                            tb.Width = dgc.ActualWidth;
                                            if (dgc.ActualWidth > 70)
                                                tb.Width = dgc.ActualWidth - 70;
                                            tb.Tag = dgc.Tag;
                                            StackPanel sp = new StackPanel();
                                            sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                            sp.Orientation = Orientation.Horizontal;
                                            sp.VerticalAlignment = VerticalAlignment.Center;
                                            sp.Height = dgc.ActualHeight;
                                            sp.Width = dgc.ActualWidth;
                                            sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            sp.Children.Add(cbValues);
                                            sp.Children.Add(tb);
                                            element = sp;
                                        }
                                        else
                                        {
                                            FilteredComboBox cbValuesWithFilter = new FilteredComboBox();
                                            cbValuesWithFilter.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                            cbValuesWithFilter.IsEditable = true;
                                            cbValuesWithFilter.IsTextSearchEnabled = false;
                                            cbValuesWithFilter.MinimumSearchLength = 1;
                                            cbValuesWithFilter.Tag = currentRow;

                                            // With a display unit, every entry is a DFXValueInfo
                                            // and selection matches ValueName against the cell's
                                            // value part.
                                            if (validParamExpressionDetails.Values != null && currentParameter.DisplayUnit != null)
                                            {
                                                DFXValueInfo dispVal = null;
                                                string cellText = ((TextBlock)dgc.Content).Text;
                                                if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1 && ((TextBlock)dgc.Content).Text.Length >= 11 && currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim()))
                                                    cellText = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                                paramValuesWithDisplayInfo.Clear();

                                                // DisplayValues, when non-empty, replace Values as
                                                // the source of items both here and in the no-unit
                                                // branch below.
                                                if (validParamExpressionDetails.DisplayValues == null || validParamExpressionDetails.DisplayValues.Count == 0)
                                                {
                                                    for (int k = 0; k < validParamExpressionDetails.Values.Count; k++)
                                                    {

                                                        DFXValueInfo val = new DFXValueInfo(validParamExpressionDetails.Values[k], currentParameter.DisplayUnit);

                                                        paramValuesWithDisplayInfo.Add(val);

                                                        if (val.valueName.Equals(cellText))
                                                            dispVal = val;
                                                    }
                                                }
                                                else
                                                {
                                                    // Entries built from DisplayValues are compared with
                                                    // the cell text the same way. Again the last match
                                                    // wins.
                                                    for (int k = 0; k < validParamExpressionDetails.DisplayValues.Count; k++)
                                                    {
                                                        DFXValueInfo val = new DFXValueInfo(validParamExpressionDetails.DisplayValues[k], currentParameter.DisplayUnit);

                                                        paramValuesWithDisplayInfo.Add(val);

                                                        if (val.valueName.Equals(cellText))
                                                            dispVal = val;
                                                    }
                                                }
                                                cbValuesWithFilter.ItemsSource = paramValuesWithDisplayInfo;
                                                cbValuesWithFilter.DisplayMemberPath = "DispValueInfo";
                                                cbValuesWithFilter.SelectedValuePath = "ValueName";
                                                cbValuesWithFilter.SelectionChanged += Cb_SelectionValueInfoChanged;
                                                if (dispVal != null)
                                                    cbValuesWithFilter.SelectedValue = dispVal.ValueName;
                                            }
                                            else
                                            {
                                                // Without a display unit the items are plain
                                                // strings, taken from DisplayValues when non-empty,
                                                // otherwise from Values.
                                                if (validParamExpressionDetails.DisplayValues == null || validParamExpressionDetails.DisplayValues.Count == 0)
                                                    cbValuesWithFilter.ItemsSource = validParamExpressionDetails.Values;
                                                else
                                                    cbValuesWithFilter.ItemsSource = validParamExpressionDetails.DisplayValues;
                                                cbValuesWithFilter.SelectionChanged += Cb_SelectionChanged;
                                                // Pre-selects the cell's value part. A string that
                                                // is not among the items leaves the selection empty.
                                                if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1 && (((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                    (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                    cbValuesWithFilter.SelectedValue = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                                else
                                                    cbValuesWithFilter.SelectedValue = ((TextBlock)dgc.Content).Text;
                                            }
                                            previousCbValue = string.Empty;
                                            cbValuesWithFilter.PreviewKeyDown += ValuesCell_OnKeyDown;
                                            cbValuesWithFilter.Loaded += this.Cb_Loaded;
                                            cbValuesWithFilter.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + dgc.Column.Header.ToString().Replace(".", "").Replace(" ", "");
                                            cbValuesWithFilter.Height = dgc.ActualHeight;
                                            cbValuesWithFilter.Width = dgc.ActualWidth;
                                            Style s = new Style(typeof(ComboBoxItem));
                                            Setter setter = new Setter
                                            {
                                                Property = FrameworkElement.ToolTipProperty,
                                                Value = new Binding()
                                            };
                                            s.Setters.Add(setter);
                                            cbValuesWithFilter.ItemContainerStyle = s;
                                            if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                                            {
                                                if (dgc.ActualWidth > 70)
                                                    cbValuesWithFilter.Width = dgc.ActualWidth - 70;
                                            }
                                            else
                                                element = cbValuesWithFilter;
                                            if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                                            {
                                                StackPanel sp = new StackPanel();
                                                sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                                sp.Orientation = Orientation.Horizontal;
                                                sp.VerticalAlignment = VerticalAlignment.Center;
                                                sp.Height = dgc.ActualHeight;
                                                sp.Width = dgc.ActualWidth;
                                                sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                sp.Children.Add(cbValues);
                                                sp.Children.Add(cbValuesWithFilter);
                                                element = sp;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The fallback editor for a parameter with an OK status
                                        // but no value list. It is a typed text box, with an
                                        // operator combo when per-cell operators apply.
                                        var cbValues = new ComboBox();
                                        cbValues.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                        if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                                        {
                                            cbValues.IsEditable = false;
                                            cbValues.IsTextSearchEnabled = false;
                                            cbValues.ItemsSource = currentParameter.AllowedOperators;
                                            cbValues.Name = "imposedop" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            cbValues.SelectionChanged += Op_SelectionChanged;
                                            cbValues.Height = dgc.ActualHeight;
                                            cbValues.Width = 70;
                                            // The prefix is read from TextBlock or TextBox
                                            // content. Any other content leaves the operator
                                            // unselected.
                                            if (dgc.Content is TextBlock)
                                            {
                                                if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                    (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                    cbValues.SelectedItem = (((TextBlock)dgc.Content).Text.Substring(0, 11).Trim());
                                                else
                                                    cbValues.SelectedItem = currentParameter.ParamOperator;
                                            }
                                            else if (dgc.Content is TextBox)
                                            {
                                                if ((((TextBox)dgc.Content).Text.Length >= 11) &&
                                                    (currentParameter.AllowedOperators.Contains(((TextBox)dgc.Content).Text.Substring(0, 11).Trim())))
                                                    cbValues.SelectedItem = (((TextBox)dgc.Content).Text.Substring(0, 11).Trim());
                                                else
                                                    cbValues.SelectedItem = currentParameter.ParamOperator;
                                            }
                                            DataUtilities.currentOperator = cbValues;
                                        }
                                        if (cbValues.SelectedItem != null && cbValues.SelectedItem.ToString().ToLower() == "any")
                                        {
                                            var tb = new TextBox();
                                            tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                            if ((((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                            else
                                                tb.Text = ((TextBlock)dgc.Content).Text;
                                            tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                            tb.TextChanged += this.Tb_TextChanged;
                                            tb.PreviewMouseDown += this.Tb_Param_PreviewMouseDown;
                                            tb.IsReadOnly = true;
                                            tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            tb.Height = dgc.ActualHeight;
                                            tb.Width = dgc.ActualWidth;
                                            if (dgc.ActualWidth > 70)
                                                tb.Width = dgc.ActualWidth - 70;
                                            tb.Tag = dgc.Tag;
                                            StackPanel sp = new StackPanel();
                                            sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                            sp.Orientation = Orientation.Horizontal;
                                            sp.VerticalAlignment = VerticalAlignment.Center;
                                            sp.Height = dgc.ActualHeight;
                                            sp.Width = dgc.ActualWidth;
                                            sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            sp.Children.Add(cbValues);
                                            sp.Children.Add(tb);
                                            element = sp;
                                        }
                                        else
                                        {
                                            // An editable value box, seeded from the cell's value
                                            // part and screened by Tb_PreviewTextInput.
                                            var tb = new TextBox();
                                            tb.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                            if (dgc.Content is TextBox)
                                            {
                                                if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1 && (((TextBox)dgc.Content).Text.Length >= 11) &&
                                                    (currentParameter.AllowedOperators.Contains(((TextBox)dgc.Content).Text.Substring(0, 11).Trim())))
                                                {
                                                    tb.Text = ((TextBox)dgc.Content).Text.Substring(11, ((TextBox)dgc.Content).Text.Length - 11);
                                                }
                                                else
                                                    tb.Text = ((TextBox)dgc.Content).Text;
                                            }
                                            else if (dgc.Content is TextBlock)
                                            {
                                                if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1 && (((TextBlock)dgc.Content).Text.Length >= 11) &&
                                                    (currentParameter.AllowedOperators.Contains(((TextBlock)dgc.Content).Text.Substring(0, 11).Trim())))
                                                {
                                                    tb.Text = ((TextBlock)dgc.Content).Text.Substring(11, ((TextBlock)dgc.Content).Text.Length - 11);
                                                }
                                                else
                                                    tb.Text = ((TextBlock)dgc.Content).Text;
                                            }
                                            tb.TextChanged += this.Tb_TextChanged;
                                            tb.PreviewTextInput += this.Tb_PreviewTextInput;
                                            tb.PreviewKeyDown += ValuesCell_OnKeyDown;
                                            // A double-click handler is added when the operator is
                                            // not exactly "=" and the parameter uses an alert
                                            // value or has allowed config params. It is also added
                                            // when the operator is "range" in any letter case.
                                            if (currentParameter.ParamOperator != "=" && (currentParameter.ConsiderAlertValue || currentParameter.AllowedConfigParams.Count > 0))
                                                tb.MouseDoubleClick += Tb_MouseDoubleClick;
                                            else if (currentParameter.ParamOperator.ToLower() == "range")
                                                tb.MouseDoubleClick += Tb_MouseDoubleClick;
                                            // Tb_Loaded is attached for typed parameter boxes as
                                            // well as typed constraint boxes.
                                            tb.Loaded += this.Tb_Loaded;
                                            tb.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                            tb.Height = dgc.ActualHeight;
                                            tb.Width = dgc.ActualWidth;
                                            if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                                            {
                                                if (dgc.ActualWidth > 70)
                                                    tb.Width = dgc.ActualWidth - 70;
                                            }
                                            else
                                                element = tb;
                                            tb.Tag = dgc.Tag;

                                            if (!currentParameter.UseCommonOperator && currentParameter.AllowedOperators.Count > 1)
                                            {
                                                StackPanel sp = new StackPanel();
                                                sp.SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "IMPOSED_STACKPANEL");
                                                sp.Orientation = Orientation.Horizontal;
                                                sp.VerticalAlignment = VerticalAlignment.Center;
                                                sp.Height = dgc.ActualHeight;
                                                sp.Width = dgc.ActualWidth;
                                                sp.Name = "imposedsp" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                                sp.Children.Add(cbValues);
                                                sp.Children.Add(tb);
                                                element = sp;
                                            }
                                        }

                                        // Only this text-box path re-reads the row and sets
                                        // currentCell before the final placement. The final block
                                        // does the same again.
                                        currentCell = dgc;
                                        var specificParamRow = DataGridRow.GetRowContainingElement(currentCell);
                                        currentRow = specificParamRow.GetIndex();


                                        // Helper receives gridParameters and this cell, row and
                                        // parameter, with the value-expression flags set. Other
                                        // code that reads Helper then sees the cell being edited.
                                        Helper.paramGrid = gridParameters;
                                        Helper.paramExpCell = dgc;
                                        Helper.currentRow = currentRow;
                                        Helper.isParamValueExpression = true;
                                        Helper.isParamDefaultExpression = false;
                                        Helper.param = currentParameter;
                                    }
                                    break;
                                case DFXParamStatus.DFX_PARAM_NOT_SUPPORTED:
                                    System.Windows.MessageBox.Show("'" + currentParameter.ParamExpression + "' is not supported.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                    break;
                                case DFXParamStatus.DFX_PARAM_NOT_FOUND_IN_DB:
                                    System.Windows.MessageBox.Show("Values not found in database for '" + currentParameter.ParamExpression + "'.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                    break;
                                case DFXParamStatus.DFM_PARAM_EXTRACTION_FAILED:
                                    System.Windows.MessageBox.Show("Values extraction failed for '" + currentParameter.ParamExpression + "'.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                    break;
                                case DFXParamStatus.DFX_PARAM_FAILED:
                                    System.Windows.MessageBox.Show("'" + currentParameter.ParamExpression + "' failed.", Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                                    break;
                            }
                        }
                    }
                }



                // Everything below positions and records the editor. Paths that built no element
                // end here with the overlay already cleared.
                if (element != null)
                {
                    // The editor is moved with a render transform, not a layout offset. X and Y
                    // are shifts applied to wherever gridValues lays the child out.
                    TranslateTransform translate = new TranslateTransform();
                    element.RenderTransform = translate;
                  
                    // n is the number of grid columns whose header lacks "AlertValue", minus one
                    // when labels are not allowed. The shift is half a cell width for each counted
                    // column beyond the first. Example: cell at X 200, width 100, n 3 gives 200 −
                    // 1 − 50 × 2 = 99.
                    double x = (locationFromScreen.X - 1 - dgc.ActualWidth / 2 * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1) - 1));
                    translate.X = x;
                    // Any exception in the refined calculation is discarded, leaving the first X
                    // value in place.
                    try
                    {
                        // The share of gridValues' width per counted column. For example,
                        // gridValues 300 wide with n 3 gives 100.
                        double dgcPerColumnWidth = (gridValues.ActualWidth) / ((grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1)));

                        // Adds half the width difference between the data grid and gridValues for
                        // each counted column. It then subtracts half of the data grid width not
                        // covered by this cell plus n − 1 average columns, again once per column.
                        // With grid 400, gridValues 300, n 3, cell width 120, average 100 and X
                        // 200: x = 79, and x1 = 79 + 150 − 120 = 109.
                        double x1 = x + ((grdParametersAndConstraintsValues.ActualWidth - gridValues.ActualWidth) / 2) * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1))
                            - (grdParametersAndConstraintsValues.ActualWidth - (dgc.ActualWidth + dgcPerColumnWidth * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1) - 1))) / 2 * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1));
                        // The refined value is used only when the cell's width, rounded to whole
                        // units, differs from the average column width. Equal widths keep x.
                        if (Math.Round(dgc.ActualWidth, 0) != Math.Round(dgcPerColumnWidth, 0))
                            translate.X = x1;
                    }
                    catch
                    {
                    }

                    // Outside the configuration stage the editor is moved to sit over the cell, 2
                    // units above where the raw offset puts it. For a cell at Y 60 with height 25,
                    // that gives 60 − 25 − 2 = 33. The +23 case below gives 58.
                    if (WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                        translate.Y = locationFromScreen.Y - dgc.ActualHeight - 2;
                    else
                    {
                        //if there is no default value grid then just display value textbox flush with datagrid value cell, otherwise
                        //move down by height of default value textbox and its label, which is the same as the value textbox/value label
                        if (rcfVM.SelectedConstraints.Count > 0 && !rcfVM.SelectedConstraints.Any(c => c.AllowDefault == true))
                            translate.Y = locationFromScreen.Y - dgc.ActualHeight - 2;
                        else
                            translate.Y = locationFromScreen.Y - dgc.ActualHeight + 23;
                    }

                    // Stores the anchor point and re-reads the cell and row, so these fields
                    // describe the cell that now has an editor.
                    dgcPoint = locationFromScreen;
                    currentCell = dgc;
                    var specificRow2 = DataGridRow.GetRowContainingElement(currentCell);
                    currentRow = specificRow2.GetIndex();

                    // Recording the editor is what allows the next left or right press to remove
                    // it. An element added to gridValues without being recorded here would never
                    // be cleared by this handler.
                    imposedControls.Add(element);
                    // The editor is attached only after it is fully built and positioned. An
                    // exception earlier in the handler never leaves a half-built overlay in
                    // gridValues.
                    gridValues.Children.Add(element);
                }
            }
            catch
            {
                // Failures of any kind, such as a missing row container or a cast of unexpected
                // cell content, end the press silently. Shared fields set before the failure keep
                // their new values.
                return;
            }
        }

        #endregion
    }
}
