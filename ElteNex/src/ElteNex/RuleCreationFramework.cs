/*
 * Handles mouse and selection events in the rule-creation window's grids, turning a plain cell
 * into an editor on demand and writing the chosen value back. A click in the filter grid or a
 * mouse entry in the concise values grid reads the row's parameter or constraint. From its
 * operator, value type and known values, the code either opens the modal ParamExpression dialog or
 * builds a combobox or text box. The active cell is recorded in the shared fields currentCell and
 * currentRow and in static DataUtilities and Helper members set before each dialog opens.
 * Selection handlers then push the choice into the parameter object or into row 2 of
 * rcfVM.SelectedParametersAndConstraintsData. Concise-grid editors are not put inside the cell but
 * overlaid on gridValues with a TranslateTransform and tracked in imposedControls, so the next
 * mouse entry removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Automation;
using ElteNex.Properties;
using System.Data;

namespace ElteNex
{
    public partial class RuleCreationFramework : Window
    {
        #region Event Handlers

        /// <summary>
        /// Runs when a filter-grid cell is clicked. A click on a cell that already shows a
        /// FilteredComboBox does nothing, so an open editor is left alone. Otherwise the previously
        /// edited value cell is turned back into text, the clicked row becomes the current filter
        /// parameter, and only cells whose header contains "Value" get an editor.
        /// </summary>
        private void OnFilterParamClick(object sender, MouseEventArgs e)
        {
            DataGridCell dgCell = sender as DataGridCell;
            if (!(dgCell.Content is FilteredComboBox))
            {
                // The old cell has to be restored before currentFilterParam is reassigned below,
                // because its text comes from that parameter's ParamValue. The selection handler
                // is detached first, so the discarded combobox no longer calls
                // CbFilterParam_SelectionChanged.
                if (currentCell != null && currentCell.Column.Header.ToString().Contains("Value") && DataUtilities.currentFilterParam != null && currentCell.Content is FilteredComboBox)
                {
                    (currentCell.Content as FilteredComboBox).SelectionChanged -= CbFilterParam_SelectionChanged;
                    currentCell.Content = new TextBlock { Text = DataUtilities.currentFilterParam.ParamValue };
                }
                currentCell = dgCell;
                DataGridRow dgRow = DataGridRow.GetRowContainingElement(dgCell);
                // This index is stored on the comboboxes' Tag and in Helper.currentRow below.
                currentRow = dgRow.GetIndex();
                DataUtilities.currentFilterParam = dgRow.Item as DFXFilterParameter;
                if (dgCell.Column.Header.ToString().Contains("Value"))
                {
                    UIElement theContent = null;
                    bool isNumericAppType = false;
                    long valueType = 0;
                    long typeCategory = 0;
                    DFXParameterConstraint theParamExpression = null;
                    // The operator is compared case-insensitively through ToLower. "ANY" opens a
                    // modal dialog instead of an in-cell editor. paramValues stays null when the
                    // expression has no known values, and the dialog then receives null.
                    if (DataUtilities.currentFilterParam.ParamOperator.ToLower() == "any")
                    {
                        List<string> paramValues = null;
                        theParamExpression = rcfVM.GetSingleParamExpressionDetails(DataUtilities.currentFilterParam.ParamExpression);
                        if (theParamExpression != null && theParamExpression.Values != null && theParamExpression.Values.Count != 0)
                        {
                            paramValues = theParamExpression.Values;
                        }
                        // Both expression flags are reset to false so that state left by an
                        // earlier dialog does not carry over; the concise grid sets
                        // isParamDefaultExpression to true.
                        Helper.param = DataUtilities.currentFilterParam;
                        Helper.paramExpCell = dgCell;
                        Helper.currentRow = currentRow;
                        Helper.isParamValueExpression = false;
                        Helper.isParamDefaultExpression = false;
                        ParamExpression paramExpressionDlg = new ParamExpression(rcfVM, paramValues, false) { Owner = this };
                        // Screen reports pixels while SystemParameters reports device-independent
                        // units, so the larger of the two ratios approximates the display scale.
                        // Example at 150%: 1920/1280 = 1.5 and 1040/720 ≈ 1.44 give 1.5, so a cell
                        // at screen X 600 places the dialog's Left at 400.
                        double ratio = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);
                        Point dlgPoint = dgCell.PointToScreen(new Point(0, 0));
                        paramExpressionDlg.Left = dlgPoint.X / ratio;
                        paramExpressionDlg.Top = (dlgPoint.Y + dgCell.ActualHeight) / ratio;
                        // ShowDialog blocks until the dialog closes. The cell is then rebuilt from
                        // ParamValue, so it shows whatever value the parameter holds at that
                        // point.
                        paramExpressionDlg.ShowDialog();
                        dgCell.Content = new TextBlock { Text = DataUtilities.currentFilterParam.ParamValue };
                    }
                    else
                    {
                        // For any other operator, the value type of the expression decides which
                        // editor is built.
                        GUIApp.GetExpressionValueAndParamType(DataUtilities.currentFilterParam.ParamExpression, ref valueType, ref typeCategory, ref isNumericAppType);
                        // Boolean values get a fixed Yes/No list. The cell's current text is
                        // preselected only when the cell shows a TextBlock.
                        if ((ConstraintValueTypeEnum)valueType == ConstraintValueTypeEnum.BOOLEAN_TYPE)
                        {
                            FilteredComboBox cbContent = new FilteredComboBox { Tag = currentRow };
                            List<string> list = new List<string> { "Yes", "No" };
                            cbContent.ItemsSource = list;
                            if (dgCell.Content is TextBlock) cbContent.SelectedValue = ((TextBlock)dgCell.Content).Text;
                            cbContent.IsEditable = true;
                            cbContent.IsTextSearchEnabled = false;
                            cbContent.MinimumSearchLength = 1;
                            cbContent.Loaded += Cb_Loaded;
                            // The "imposed" prefix plus a timestamp down to ten-thousandths of a
                            // second and the column header give each generated editor its own
                            // name.
                            cbContent.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + dgCell.Column.Header.ToString();
                            cbContent.Height = dgCell.ActualHeight;
                            cbContent.Width = dgCell.ActualWidth;
                            cbContent.SelectionChanged += CbFilterParam_SelectionChanged;
                            theContent = cbContent;
                        }
                        else if (!string.IsNullOrEmpty(DataUtilities.currentFilterParam.ParamExpression))
                        {
                            theParamExpression = rcfVM.GetSingleParamExpressionDetails(DataUtilities.currentFilterParam.ParamExpression);
                            if (theParamExpression != null && theParamExpression.Values != null && theParamExpression.Values.Count != 0)
                            {
                                FilteredComboBox cbContent = new FilteredComboBox
                                {
                                    IsEditable = true,
                                    IsTextSearchEnabled = false,
                                    MinimumSearchLength = 1,
                                    Tag = currentRow
                                };
                                if (theParamExpression.Values != null)
                                {
                                    cbContent.ItemsSource = theParamExpression.Values;
                                    cbContent.SelectionChanged += CbFilterParam_SelectionChanged;
                                    if (dgCell.Content is TextBlock) cbContent.SelectedValue = ((TextBlock)dgCell.Content).Text;
                                }
                                cbContent.Loaded += Cb_Loaded;
                                cbContent.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + dgCell.Column.Header.ToString();
                                cbContent.Height = dgCell.ActualHeight;
                                cbContent.Width = dgCell.ActualWidth;
                                theContent = cbContent;
                            }
                        }
                        // When no editor was built the cell content is left as it was.
                        if (theContent != null) dgCell.Content = theContent;
                    }
                }
            }
        }

        /// <summary>
        /// Commits a choice from a filter-grid combobox into DataUtilities.currentFilterParam and
        /// currentCell, which OnFilterParamClick set when it built the box. A null SelectedValue is
        /// ignored. The handler detaches itself before replacing the cell content, so each combobox
        /// writes back at most once.
        /// </summary>
        private void CbFilterParam_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FilteredComboBox dg = sender as FilteredComboBox;
            if (dg.SelectedValue != null)
            {
                dg.SelectionChanged -= CbFilterParam_SelectionChanged;
                DataUtilities.currentFilterParam.ParamValue = dg.SelectedValue.ToString();
                currentCell.Content = new TextBlock { Text = DataUtilities.currentFilterParam.ParamValue };
            }
        }

        private void OnFilterParamCellMouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Opens the constraint dialog only while the cell is in edit mode and its header contains
        /// "Param Expression". AddEmptyParametersRow(true) is called after it.
        /// </summary>
        private void OnValidationExprDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridCell dgCell = sender as DataGridCell;
            if (dgCell.IsEditing && dgCell.Column.Header.ToString().Contains("Param Expression"))
            {
                ShowAddConstraintDlg(dgCell, false);
                AddEmptyParametersRow(true);
            }
        }

        /// <summary>
        /// Uses the same check as the validation grid but passes true and adds an empty
        /// additional-info row. The current cell, row and DataUtilities.currentAdditionInfoParam
        /// are recorded for any double-clicked cell, not only the expression column. They are
        /// recorded after the dialog call, so during that call they still refer to the previous
        /// cell.
        /// </summary>
        private void OnAdditionalInfoDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridCell dgCell = sender as DataGridCell;
            if (dgCell.IsEditing && dgCell.Column.Header.ToString().Contains("Param Expression"))
            {
                ShowAddConstraintDlg(dgCell, true);
                AddEmptyAdditionalInfoRow(true);
            }

            currentCell = dgCell;
            DataGridRow dgRow = DataGridRow.GetRowContainingElement(dgCell);
            currentRow = dgRow.GetIndex();
            DataUtilities.currentAdditionInfoParam = dgRow.Item as DFXAdditionalInfoParam;
        }

        /// <summary>
        /// Here the column must be a DataGridTextColumn whose header equals "Param Expression"
        /// exactly, and edit mode is not checked. The row item becomes
        /// DataUtilities.currentConstraint, or null when it is not a DFXConstraintData.
        /// </summary>
        private void OnConditionParamDoubleClick(object sender, MouseEventArgs e)
        {
            DataGridCell dgCell = sender as DataGridCell;
            if (dgCell.Column is DataGridTextColumn && dgCell.Column.Header.ToString() == "Param Expression")
            {
                ShowAddConstraintDlg(dgCell, true);
                AddEmptyConditionParamRow(true);
            }

            currentCell = dgCell;
            DataGridRow dgRow = DataGridRow.GetRowContainingElement(dgCell);
            currentRow = dgRow.GetIndex();
            DataUtilities.currentConstraint = dgRow.Item as DFXConstraintData;
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element to the first enclosing DataGridCell.
        /// If there is none, nothing happens. The break means only that nearest cell is handled.
        /// </summary>
        private void OnParamConfigClick(object sender, RoutedEventArgs e)
        {
            for (Visual vis = sender as Visual; vis != null; vis = VisualTreeHelper.GetParent(vis) as Visual)
            {
                if (vis is DataGridCell)
                {
                    DataGridCell senderCell = (DataGridCell)vis;
                    currentCell = senderCell;
                    DataGridRow dgRow = DataGridRow.GetRowContainingElement(currentCell);
                    currentRow = dgRow.GetIndex();
                    // Helper.param is null when the row item is not a DFXParameterBase.
                    Helper.param = dgRow.Item as DFXParameterBase;

                    DefineSupportedOperators();

                    CustomValidation CV = null;
                    CV = new CustomValidation(rcfVM) { Owner = this };
                    // The dialog is placed from the cell's offset within this window. For example,
                    // a cell at (200, 150) gives Left 240 and Top 218.
                    Point currentCellPoint = senderCell.TransformToAncestor(this).Transform(new Point(0, 0));
                    CV.Left = currentCellPoint.X + 40;
                    CV.Top = currentCellPoint.Y + 68;
                    // These Helper members are set before ShowDialog so they are in place while
                    // the modal dialog runs. Both expression flags are cleared as in the filter
                    // grid.
                    Helper.paramExpression = CV;
                    Helper.paramGrid = gridParameters;
                    Helper.paramExpCell = senderCell;
                    Helper.isParamValueExpression = false;
                    Helper.isParamDefaultExpression = false;
                    CV.ShowDialog();

                    break;
                }
            }
        }

        /// <summary>
        /// Builds a floating editor over a concise-grid cell when the mouse enters it. Editors from
        /// the previous entry are removed first, so at most one tracked editor exists at a time.
        /// Row 1 gets an operator list and row 2 a value editor or label box. The editor is
        /// positioned over the cell at the end of the method.
        /// </summary>
        private void ConciseParameters_OnMouseEnter(object sender, MouseEventArgs e)
        {
            imposedControls.ForEach(c => gridValues.Children.Remove(c));
            imposedControls.Clear();
            //Retrieve selected cell
            DataGridCell celCol = sender as DataGridCell;
            Point currentCellPoint = celCol.TransformToAncestor(gridValues).Transform(new Point(0, 0));
            // A header with a colon yields the text after the first colon minus its last 10
            // characters. For example, "X:Width0123456789" gives "Width". A segment shorter than
            // 10 characters makes Substring throw. A header without a colon is used whole.
            string name = celCol.Column.Header.ToString().Contains(":") ? celCol.Column.Header.ToString().Split(':')[1].Substring(0, celCol.Column.Header.ToString().Split(':')[1].Length - 10) : celCol.Column.Header.ToString();
            // Both lookups match names exactly and give null when nothing matches. They are stored
            // in DataUtilities even when null, so a cell with no matching item clears them.
            DFXConstraintData selectedCons = rcfVM.SelectedConstraints.Where(c => c.ConstraintName.Equals(name)).FirstOrDefault();
            DFXParameterExpression selectedParam = rcfVM.Parameters.Where(c => c.ParamName.Equals(name)).FirstOrDefault();
            DataUtilities.currentConstraint = selectedCons;
            DataUtilities.currentParameter = selectedParam;
            UIElement theContent = null;
            // currentCell stays null while the editor is built, because the concise selection
            // handlers ignore events while it is null. Setting SelectedValue after a handler is
            // attached therefore does not write back. The label and text-box branches set it
            // early; their text is filled before their handler is attached.
            currentCell = null;
            DataGridRow dr = DataGridRow.GetRowContainingElement(celCol);
            currentRow = dr.GetIndex();
            // Only row 2 of the label column gets a label box, capped at MAX_LABEL_LENGTH
            // characters. Its text is copied from the existing content before TextChanged is
            // hooked, so the initial fill does not write to the data row.
            if (celCol.Column.Header.ToString().Equals(Properties.Resources.LabelColumnName) && currentRow == 2)
            {
                TextBox cpGUI = new TextBox();
                cpGUI.SetValue(AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                cpGUI.MaxLength = MAX_LABEL_LENGTH;
                cpGUI.TextChanged += new TextChangedEventHandler(TbDefaultLabel_TextChanged);

                if (celCol.Content is TextBox) cpGUI.Text = ((TextBox)celCol.Content).Text;
                else if (celCol.Content is TextBlock) cpGUI.Text = ((TextBlock)celCol.Content).Text;
                cpGUI.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                cpGUI.Height = celCol.ActualHeight;
                cpGUI.Width = celCol.ActualWidth + 1;
                theContent = cpGUI;
                cpGUI.Tag = celCol.Tag;
                currentCell = celCol;
            }
            // Row 1 under a known constraint gets a list of that constraint's supported operators.
            // It is skipped when the cell text equals the constraint name itself.
            if (selectedCons != null && currentRow == 1)
            {
                if (!selectedCons.ConstraintName.Equals(((TextBlock)celCol.Content).Text))
                {
                    FilteredComboBox cbConstraintGUI = new FilteredComboBox();
                    cbConstraintGUI.SetValue(AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                    cbConstraintGUI.ItemsSource = rcfVM.FindConstraintData(selectedCons.ConstraintName, selectedCons.ConstraintWithSymbolName).ConstraintSupportedOperators;
                    cbConstraintGUI.IsEditable = true;
                    cbConstraintGUI.IsTextSearchEnabled = false;
                    cbConstraintGUI.MinimumSearchLength = 1;
                    cbConstraintGUI.SelectedValue = ((TextBlock)celCol.Content).Text;
                    prevConstOption = string.Empty;

                    cbConstraintGUI.SelectionChanged += new SelectionChangedEventHandler(CbConciseConstraint_SelectionChanged);

                    cbConstraintGUI.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                    cbConstraintGUI.Height = celCol.ActualHeight;
                    cbConstraintGUI.Width = celCol.ActualWidth + 1;

                    // An empty Binding binds to each ComboBoxItem's own data item, so every entry
                    // shows its full text as a tooltip.
                    Style itemContainerStyle = new Style(typeof(ComboBoxItem));
                    Setter s = new Setter { Property = ToolTipProperty, Value = new Binding() };
                    itemContainerStyle.Setters.Add(s);
                    cbConstraintGUI.ItemContainerStyle = itemContainerStyle;
                    theContent = cbConstraintGUI;
                }
            }
            // The parameter branches run after the constraint branch. When a header names both a
            // constraint and a parameter, the parameter's editor replaces theContent.
            if (selectedParam != null)
            {
                // Row 0 never gets an editor from these branches. Outside the configuration stage
                // the method also returns here, before any positioning.
                if (currentRow == 0 && WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                {
                    return;
                }
                if (currentRow == 1)
                {
                    FilteredComboBox cbParameterGUI = new FilteredComboBox();
                    cbParameterGUI.SetValue(AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                    // The type text comes from the first row of
                    // grdSelectedParametersAndConstraints at the same display index. Numeric types
                    // offer the supportedOperators field and all others only "=" and "ANY". A
                    // non-empty AllowedOperators on the parameter overrides either list, although
                    // rcfVM.SupportedOperators is still set in both cases.
                    DataGridRow dataRow1 = (DataGridRow)grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(0);
                    string type = ((TextBlock)grdSelectedParametersAndConstraints.Columns[celCol.Column.DisplayIndex].GetCellContent(dataRow1)).Text.Trim();
                    if (GUIApp.IsExpressionNumericType(type))
                    {
                        rcfVM.SupportedOperators = supportedOperators;
                        cbParameterGUI.ItemsSource = (selectedParam.AllowedOperators != null && selectedParam.AllowedOperators.Count > 0) ? selectedParam.AllowedOperators : rcfVM.SupportedOperators;
                    }
                    else
                    {
                        rcfVM.SupportedOperators = new List<string> { "=", "ANY" };
                        cbParameterGUI.ItemsSource = (selectedParam.AllowedOperators != null && selectedParam.AllowedOperators.Count > 0) ? selectedParam.AllowedOperators : rcfVM.SupportedOperators;
                    }
                    cbParameterGUI.IsEditable = true;
                    cbParameterGUI.IsTextSearchEnabled = false;
                    cbParameterGUI.MinimumSearchLength = 1;
                    cbParameterGUI.SelectedValue = ((TextBlock)celCol.Content).Text;
                    prevParamOption = string.Empty;

                    cbParameterGUI.SelectionChanged += new SelectionChangedEventHandler(CbConciseParameter_SelectionChanged);

                    cbParameterGUI.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                    cbParameterGUI.Height = celCol.ActualHeight;
                    cbParameterGUI.Width = celCol.ActualWidth + 1;

                    Style itemContainerStyle = new Style(typeof(ComboBoxItem));
                    Setter s = new Setter { Property = ToolTipProperty, Value = new Binding() };
                    itemContainerStyle.Setters.Add(s);
                    cbParameterGUI.ItemContainerStyle = itemContainerStyle;
                    theContent = cbParameterGUI;
                }
                else if (currentRow == 2)
                {
                    // At the configuration stage the values column is enabled or disabled first,
                    // and a cell that ends up disabled gets no editor.
                    if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                    {
                        DisableValuesColumnForParameterValue();
                        if (!celCol.IsEnabled) return;
                    }

                    // The "ANY" operator opens the ParamExpression dialog flagged as a default
                    // expression. Unlike the filter grid, the dialog is placed at the raw screen
                    // point without scaling.
                    if (selectedParam.ParamOperator.ToLower() == "any")
                    {
                        DFXParameterConstraint theParamExpression = null;
                        List<string> paramValues = null;
                        theParamExpression = rcfVM.GetSingleParamExpressionDetails(selectedParam.ParamExpression.Trim());
                        if (theParamExpression != null && theParamExpression.Values != null && theParamExpression.Values.Count != 0)
                        {
                            paramValues = theParamExpression.Values;
                        }
                        Helper.param = selectedParam;
                        Helper.paramExpCell = celCol;
                        Helper.currentRow = currentRow;
                        Helper.isParamValueExpression = false;
                        Helper.isParamDefaultExpression = true;
                        ParamExpression paramExpressionDlg = new ParamExpression(rcfVM, paramValues, false) { Owner = this };
                        Point dlgPoint = celCol.PointToScreen(new Point(0, 0));
                        paramExpressionDlg.Left = dlgPoint.X;
                        paramExpressionDlg.Top = dlgPoint.Y + celCol.ActualHeight;
                        paramExpressionDlg.ShowDialog();
                    }
                    else
                    {
                        bool isNumericAppType = false;
                        long valueType = 0;
                        long typeCategory = 0;
                        // DataUtilities.currentParameter was set to selectedParam above, so this
                        // reads the same expression, trimmed.
                        GUIApp.GetExpressionValueAndParamType(DataUtilities.currentParameter.ParamExpression.Trim(), ref valueType, ref typeCategory, ref isNumericAppType);
                        if ((ConstraintValueTypeEnum)valueType == ConstraintValueTypeEnum.BOOLEAN_TYPE)
                        {
                            FilteredComboBox cbParamValueBoolGUI = new FilteredComboBox();
                            cbParamValueBoolGUI.SetValue(AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                            List<string> booleanTypeList = new List<string> { "Yes", "No" };
                            cbParamValueBoolGUI.ItemsSource = booleanTypeList;
                            // The current text is preselected before the handler is attached.
                            // Resetting prevBoolOption ensures the first real choice always
                            // differs from it and is saved.
                            cbParamValueBoolGUI.SelectedValue = ((TextBlock)celCol.Content).Text;
                            cbParamValueBoolGUI.IsEditable = true;
                            cbParamValueBoolGUI.IsTextSearchEnabled = false;
                            cbParamValueBoolGUI.MinimumSearchLength = 1;
                            prevBoolOption = string.Empty;

                            cbParamValueBoolGUI.SelectionChanged += new SelectionChangedEventHandler(CbConciseParamBool_SelectionChanged);

                            cbParamValueBoolGUI.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                            cbParamValueBoolGUI.Height = celCol.ActualHeight;
                            cbParamValueBoolGUI.Width = celCol.ActualWidth + 1;

                            Style itemContainerStyle = new Style(typeof(ComboBoxItem));
                            Setter s = new Setter { Property = ToolTipProperty, Value = new Binding() };
                            itemContainerStyle.Setters.Add(s);
                            cbParamValueBoolGUI.ItemContainerStyle = itemContainerStyle;
                            theContent = cbParamValueBoolGUI;
                        }
                        else
                        {
                            // The status returned for the expression decides between building an
                            // editor and showing an error message.
                            DFXParameterConstraint theParamExpression = new DFXParameterConstraint();
                            theParamExpression = rcfVM.GetSingleParamExpressionDetails(selectedParam.ParamExpression.Trim());
                            switch ((DFXParamStatus)theParamExpression.ParamStatus)
                            {
                                case DFXParamStatus.DFX_PARAM_OK:
                                    if (theParamExpression.Values != null && theParamExpression.Values.Count != 0)
                                    {
                                        FilteredComboBox cbParamValueGUI = new FilteredComboBox();
                                        cbParamValueGUI.SetValue(AutomationProperties.AutomationIdProperty, "IMPOSED_COMBOBOX");
                                        cbParamValueGUI.IsEditable = true;
                                        cbParamValueGUI.IsTextSearchEnabled = false;
                                        cbParamValueGUI.MinimumSearchLength = 1;

                                        // With a display unit, each value is wrapped in a
                                        // DFXValueInfo, taking DisplayValues when present and
                                        // Values otherwise. The cell text is matched against each
                                        // valueName to find the item to preselect. The list shows
                                        // DispValueInfo and selects by ValueName.
                                        // paramValuesWithDisplayInfo is a shared field that is
                                        // cleared and refilled on each entry.
                                        if (theParamExpression.Values != null && selectedParam.DisplayUnit != null)
                                        {
                                            DFXValueInfo selectedValue = null;
                                            paramValuesWithDisplayInfo.Clear();
                                            if (theParamExpression.DisplayValues == null || theParamExpression.DisplayValues.Count == 0)
                                            {
                                                for (int i = 0; i < theParamExpression.Values.Count; i++)
                                                {
                                                    DFXValueInfo valuesWithDisplayInfo = new DFXValueInfo(theParamExpression.Values[i], selectedParam.DisplayUnit);
                                                    paramValuesWithDisplayInfo.Add(valuesWithDisplayInfo);
                                                    if (valuesWithDisplayInfo.valueName.Equals(((TextBlock)celCol.Content).Text)) selectedValue = valuesWithDisplayInfo;
                                                }
                                            }
                                            else
                                            {
                                                for (int i = 0; i < theParamExpression.DisplayValues.Count; i++)
                                                {
                                                    DFXValueInfo valuesWithDisplayInfo = new DFXValueInfo(theParamExpression.DisplayValues[i], selectedParam.DisplayUnit);
                                                    paramValuesWithDisplayInfo.Add(valuesWithDisplayInfo);
                                                    if (valuesWithDisplayInfo.valueName.Equals(((TextBlock)celCol.Content).Text)) selectedValue = valuesWithDisplayInfo;
                                                }
                                            }
                                            cbParamValueGUI.ItemsSource = paramValuesWithDisplayInfo;
                                            cbParamValueGUI.DisplayMemberPath = "DispValueInfo";
                                            cbParamValueGUI.SelectedValuePath = "ValueName";
                                            cbParamValueGUI.SelectionChanged += CbConciseParamValueInfo_SelectionChanged;
                                            // This selection fires
                                            // CbConciseParamValueInfo_SelectionChanged, but it
                                            // returns without writing because currentCell is still
                                            // null.
                                            if (selectedValue != null) cbParamValueGUI.SelectedValue = selectedValue.ValueName;
                                        }
                                        else
                                        {
                                            // Without a display unit, plain strings are listed,
                                            // preferring DisplayValues. The list shares the
                                            // boolean handler, which writes the selected string
                                            // into row 2.
                                            if (theParamExpression.DisplayValues == null || theParamExpression.DisplayValues.Count == 0) cbParamValueGUI.ItemsSource = theParamExpression.Values;
                                            else cbParamValueGUI.ItemsSource = theParamExpression.DisplayValues;

                                            cbParamValueGUI.SelectionChanged += new SelectionChangedEventHandler(CbConciseParamBool_SelectionChanged);
                                            cbParamValueGUI.SelectedValue = ((TextBlock)celCol.Content).Text;
                                        }
                                        // Both previous-choice markers are cleared so the first
                                        // user selection in the new editor is never treated as a
                                        // repeat.
                                        previousCbValue = string.Empty;
                                        prevBoolOption = string.Empty;
                                        cbParamValueGUI.Loaded += Cb_Loaded;
                                        cbParamValueGUI.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                        cbParamValueGUI.Height = celCol.ActualHeight;
                                        cbParamValueGUI.Width = celCol.ActualWidth + 1;

                                        Style itemContainerStyle = new Style(typeof(ComboBoxItem));
                                        Setter s = new Setter { Property = ToolTipProperty, Value = new Binding() };
                                        itemContainerStyle.Setters.Add(s);
                                        cbParamValueGUI.ItemContainerStyle = itemContainerStyle;
                                        theContent = cbParamValueGUI;
                                    }
                                    else
                                    {
                                        // When the status is OK but no values are known, the cell
                                        // gets a free text box. Helper is filled for this cell as
                                        // a default expression.
                                        TextBox cpGUI = new TextBox();
                                        cpGUI.SetValue(AutomationProperties.AutomationIdProperty, "IMPOSED_TEXTBOX");
                                        if (celCol.Content is TextBox) cpGUI.Text = ((TextBox)celCol.Content).Text;
                                        else if (celCol.Content is TextBlock) cpGUI.Text = ((TextBlock)celCol.Content).Text;
                                        cpGUI.TextChanged += new TextChangedEventHandler(TbCP_TextChanged);
                                        cpGUI.PreviewTextInput += new TextCompositionEventHandler(Tb_PreviewTextInput);
                                        // Double-click is hooked when the operator is not "=" and
                                        // the parameter either considers alert values or has
                                        // config params, or when the operator is "range" in any
                                        // case. For example, "<" with ConsiderAlertValue set is
                                        // hooked, "=" is not, and "RANGE" is.
                                        if (selectedParam.ParamOperator != "=" && (selectedParam.ConsiderAlertValue || selectedParam.AllowedConfigParams.Count > 0)) cpGUI.MouseDoubleClick += new MouseButtonEventHandler(Tb_MouseDoubleClick);
                                        else if (selectedParam.ParamOperator.ToLower() == "range") cpGUI.MouseDoubleClick += new MouseButtonEventHandler(Tb_MouseDoubleClick);
                                        cpGUI.Loaded += Tb_Loaded;
                                        cpGUI.Name = "imposed" + DateTime.Now.ToString("yyyyMMddHHmmssffff");
                                        cpGUI.Height = celCol.ActualHeight;
                                        cpGUI.Width = celCol.ActualWidth + 1;
                                        theContent = cpGUI;
                                        cpGUI.Tag = celCol.Tag;
                                        currentCell = celCol;
                                        Helper.paramGrid = gridParameters;
                                        Helper.paramExpCell = celCol;
                                        Helper.currentRow = currentRow;
                                        Helper.isParamValueExpression = false;
                                        Helper.isParamDefaultExpression = true;
                                        Helper.param = selectedParam;
                                    }

                                    break;
                                // Any other status shows an error. theContent stays null, so
                                // nothing is imposed, and the old editors are already gone.
                                case DFXParamStatus.DFX_PARAM_NOT_SUPPORTED:
                                    MessageBox.Show("'" + selectedParam.ParamExpression + "' is not supported.", this.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                    break;
                                case DFXParamStatus.DFX_PARAM_NOT_FOUND_IN_DB:
                                    MessageBox.Show("Values not found in database for '" + selectedParam.ParamExpression + "'.", this.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                    break;
                                case DFXParamStatus.DFM_PARAM_EXTRACTION_FAILED:
                                    MessageBox.Show("Values extraction failed for '" + selectedParam.ParamExpression + "'.", this.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                    break;
                                case DFXParamStatus.DFX_PARAM_FAILED:
                                    MessageBox.Show("'" + selectedParam.ParamExpression + "' failed.", this.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                                    break;
                            }
                        }
                    }
                }
            }
            // The editor is placed through a TranslateTransform on gridValues rather than inside
            // the cell itself.
            if (theContent != null)
            {
                TranslateTransform t = new TranslateTransform();
                theContent.RenderTransform = t;

				//Provide temporary starting coordinate
                double temp = (currentCellPoint.X - 1) - (celCol.ActualWidth / 2) * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1) - 1);
                t.X = temp;

                //Align cell editor over selected cell
                try
                {
					// columnWidth splits gridValues evenly over n columns. When the cell width
					// rounds to that value, temp is kept; otherwise X is recomputed from the width
					// difference between the two grids. With gridValues 400 wide and n = 4,
					// columnWidth is 100 and a 100-wide cell keeps 149. Any exception leaves the
					// temporary X in place.
					double columnWidth = gridValues.ActualWidth /  (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1));
					double cellPaddingStartXaxis = temp + (grdParametersAndConstraintsValues.ActualWidth - gridValues.ActualWidth) / 2 * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1));
                    double cellPaddingEndXaxis = (grdParametersAndConstraintsValues.ActualWidth - (celCol.ActualWidth + (columnWidth * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1) - 1)))) / 2 * (grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1));
                    if (!(Math.Round(celCol.ActualWidth, 0) == Math.Round (columnWidth, 0)))    t.X = cellPaddingStartXaxis - cellPaddingEndXaxis;
                }
                catch { }

                // Outside the configuration stage the editor sits at cell Y - height - 2. Inside
                // it, the same applies when constraints exist and none allows a default; otherwise
                // the editor sits 23 lower. For example, cell Y 60 and height 25 give 33 or 58.
                if (WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION) t.Y = currentCellPoint.Y - celCol.ActualHeight - 2;
				else
				{
					if (rcfVM.SelectedConstraints.Count > 0 && !rcfVM.SelectedConstraints.Any(c => c.AllowDefault)) t.Y = currentCellPoint.Y - celCol.ActualHeight - 2;
					else t.Y = currentCellPoint.Y - celCol.ActualHeight + 23;
				}

                // The editor is tracked in imposedControls so the next mouse entry removes it from
                // gridValues.
                dgcPoint = currentCellPoint;
                currentCell = celCol;
                imposedControls.Add(theContent);
                gridValues.Children.Add(theContent);
            }
        }

        private void TbDefaultLabel_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Writes the label into data row 2, the only row for which this box is created.
            rcfVM.SelectedParametersAndConstraintsData.Rows[2][Properties.Resources.LabelColumnName] = (sender as TextBox).Text;
        }

        /// <summary>
        /// Serves both the Yes/No lists and the plain value lists. It writes only when currentCell
        /// is set, an item is selected and its text differs from prevBoolOption, so setup events
        /// and repeated picks are skipped. The column name is derived from the header as in the
        /// mouse-entry handler, the value goes into data row 2, and the grid's enabled state is
        /// then refreshed.
        /// </summary>
        private void CbConciseParamBool_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (currentCell != null && (sender as ComboBox).SelectedItem != null && !prevBoolOption.Equals((sender as ComboBox).SelectedItem.ToString()))
            {
                prevBoolOption = (sender as ComboBox).SelectedItem.ToString();
                string name = currentCell.Column.Header.ToString().Contains(":") ? currentCell.Column.Header.ToString().Split(':')[1].Substring(0, currentCell.Column.Header.ToString().Split(':')[1].Length - 10) : currentCell.Column.Header.ToString();
                rcfVM.SelectedParametersAndConstraintsData.Rows[2][name] = (sender as ComboBox).SelectedItem.ToString();
                EnableDisableValuesGrid();
            }
        }

        /// <summary>
        /// Compares the display text against prevBoolOption but stores valueName. For an item whose
        /// display text and value differ, the underlying value is what gets saved.
        /// </summary>
        private void CbConciseParamValueInfo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            DFXValueInfo selectedItem = (sender as ComboBox).SelectedItem as DFXValueInfo;
            if (currentCell != null && selectedItem != null && selectedItem.DispValueInfo != null && !prevBoolOption.Equals(selectedItem.DispValueInfo))
            {
                prevBoolOption = selectedItem.DispValueInfo;
                string name = currentCell.Column.Header.ToString().Contains(":") ? currentCell.Column.Header.ToString().Split(':')[1].Substring(0, currentCell.Column.Header.ToString().Split(':')[1].Length - 10) : currentCell.Column.Header.ToString();
                rcfVM.SelectedParametersAndConstraintsData.Rows[2][name] = selectedItem.valueName;
                EnableDisableValuesGrid();
            }
        }
        #endregion
    }
}
