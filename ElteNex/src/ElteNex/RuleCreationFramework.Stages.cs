using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ElteNex
{
    /// <summary>
    /// The window methods its other pieces call: stage switching and checks, OK, blank entry
    /// rows, the state of the values grids, and the rule images.
    /// </summary>
    public partial class RuleCreationFramework
    {
        #region Stages

        /// <summary>Shows the panel of the stage; OK is offered on the Values stage only.</summary>
        private void SetCurrentStage(RuleStage stage)
        {
            rcfVM.CurrentStage = stage;
            rcfVM.StagesAvailable[stage] = true;
            gridRuleDetails.Visibility = stage == RuleStage.Details ? Visibility.Visible : Visibility.Collapsed;
            gridParameters.Visibility = stage == RuleStage.Parameters ? Visibility.Visible : Visibility.Collapsed;
            gridValues.Visibility = stage == RuleStage.Values ? Visibility.Visible : Visibility.Collapsed;
            btnOK.IsEnabled = stage == RuleStage.Values;
            if (stage == RuleStage.Parameters)
                AddEmptyParams();
            // The values grids get their columns from the tables built on entering the stage;
            // their column set-up (check box headers, widths, hidden alert columns) runs again
            // once those columns exist.
            if (stage == RuleStage.Values)
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    grdSelectedParametersAndConstraints_Loaded(grdSelectedParametersAndConstraints, null);
                    grdParametersAndConstraintsValues_Loaded(grdParametersAndConstraintsValues, null);
                }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>An existing rule opens on its Values stage with every stage available.</summary>
        private void ScrollThroughStages()
        {
            SetCurrentStage(RuleStage.Details);
            SetCurrentStage(RuleStage.Parameters);
            SetCurrentStage(RuleStage.Values);
        }

        /// <summary>
        /// Runs the checks of the stages up to the given one and lists what is missing. Leaving
        /// the Parameters stage also asks the host whether the parameters can be used.
        /// </summary>
        private bool ValidStage(RuleStage stage)
        {
            List<string> emptyFields = new List<string>();
            int count = FirstStageValidation(1, emptyFields);
            if (stage >= RuleStage.Parameters && WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                count = SecondStageValidation(count, emptyFields);
            if (stage == RuleStage.Values)
                count = ThirdStageValidation(count, emptyFields);
            if (emptyFields.Count > 0)
            {
                MessageBox.Show("Please provide following inputs:\n" + string.Join(string.Empty, emptyFields), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            if (stage == RuleStage.Parameters)
            {
                string errMsg = string.Empty;
                if (!ValidateSecondStageParameters(ref errMsg) && !string.IsNullOrEmpty(errMsg))
                {
                    MessageBox.Show(errMsg, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// OK on the Values stage: the rule with its default row and value rows is checked and
        /// handed to the host; the window closes once the host accepts it.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            rcfVM.RuleName = rcfVM.RuleName.Trim();
            if (!ValidStage(RuleStage.Values))
                return;
            RuleData ruleData = CreateRuleDataSchema();
            ruleData.RuleParameters.Insert(0, DefaultRuleParameter());
            List<string> emptyFields = new List<string>();
            List<List<int>> duplicates;
            // The checks number their findings from 1 and each shows its own message for the
            // highlighted cells; continuity is checked once every value is valid.
            int count = ValuesRowDataValidation(1, emptyFields, ref ruleData);
            if (count == 1)
            {
                try
                {
                    count = CheckRangeContinuity(count, emptyFields, ref ruleData);
                }
                catch (Exception)
                {
                    // A blank range value cannot be compared with its neighbour; continuity is
                    // then left unchecked.
                }
            }
            if (count > 1)
                return;
            count = AlertValuesValidation(count, emptyFields, ref ruleData);
            count = rcfVM.CheckDuplicateValues(count, emptyFields, ref ruleData, out duplicates, false);
            if (emptyFields.Count > 0)
            {
                MessageBox.Show("Please correct the following:\n" + string.Join(string.Empty, emptyFields), Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            rcfVM.CollectRuleData(ref ruleData);
            if (GUIApp.OnOK(ruleData))
                Close();
        }

        /// <summary>The default row (row 2 of the concise table) as the rule's first parameter row.</summary>
        private DFXRuleParameter DefaultRuleParameter()
        {
            DataRow row = rcfVM.SelectedParametersAndConstraintsData.Rows[2];
            DFXRuleParameter ruleParam = new DFXRuleParameter();
            foreach (DFXParameterExpression p in rcfVM.Parameters)
                ruleParam.Expressions.Add(new DFXParameterExpression
                {
                    ParamName = p.ParamName, ParamExpression = p.ParamExpression, ParamOperator = p.ParamOperator, Validate = p.Validate,
                    RecommendedValue = row[p.ParamName].ToString(), AlertValue = row[p.ParamName + "AlertValue"].ToString(),
                    Label = row[Properties.Resources.LabelColumnName].ToString(), MinAllowedValue = p.MinAllowedValue, MaxAllowedValue = p.MaxAllowedValue,
                    AllowedOperators = p.AllowedOperators, AdditionalInfo = p.AdditionalInfo, ConsiderAlertValue = p.ConsiderAlertValue,
                    UseCommonOperator = p.UseCommonOperator, AllowedConfigParams = p.AllowedConfigParams, IsDefaultValue = true
                });
            foreach (DFXConstraintData c in rcfVM.SelectedConstraints)
                ruleParam.Constraints.Add(new DFXParameterConstraint
                {
                    Name = c.ConstraintName, ParamExp = c.ConstraintExpression, ConstraintValueType = (int)c.ConstraintValueType,
                    SelectedOperator = DataUtilities.GetOperator(c.ConstraintSelectedOpearator), SelectedValue = row[c.ConstraintName].ToString(),
                    Status = c.Status, ParamType = c.ParamType, MinAllowedValue = c.MinAllowedValue, MaxAllowedValue = c.MaxAllowedValue,
                    AllowedOperators = c.AllowedOperators, AllowDefault = c.AllowDefault, UseCommonOperator = c.UseCommonOperator,
                    ShowAlertInstance = c.ShowAlertInstance, IsDefaultValue = true, Values = c.Values
                });
            ruleParam.FilterParams.AddRange(rcfVM.FilterParameters);
            ruleParam.AdditionalInfoParams.AddRange(rcfVM.AdditionalInfoParameters);
            return ruleParam;
        }

        /// <summary>Configuration shows only the values: the stage bar and the other panels are hidden.</summary>
        private void UIConfigurationMode()
        {
            gridStages.Visibility = Visibility.Collapsed;
            gridRuleDetails.Visibility = Visibility.Collapsed;
            gridParameters.Visibility = Visibility.Collapsed;
            ExcelImportBtn.Visibility = rcfVM.AllowEditingInConfigMode ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Spreads the visible columns of the values header over the width of the values panel.</summary>
        private void AlignControls()
        {
            int columns = grdSelectedParametersAndConstraints.Columns.Count(c => !c.Header.ToString().Contains("AlertValue")) - (rcfVM.AllowLabel ? 0 : 1);
            if (columns <= 0 || gridValues.ActualWidth <= 1)
                return;
            foreach (DataGridColumn col in grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")))
                col.Width = (gridValues.ActualWidth - 1) / columns;
        }

        #endregion

        #region Blank entry rows

        private void AddEmptyParams()
        {
            AddEmptyFilterParametersRow(false);
            AddEmptyConditionParamRow(false);
            AddEmptyParametersRow(false);
            AddEmptyAdditionalInfoRow(false);
        }

        /// <summary>Keeps one blank row at the end of a grid; commitEdit ends the edit in progress first.</summary>
        private void EnsureBlankRow<T>(IList<T> items, DataGrid grid, bool commitEdit, Func<T, bool> isBlank) where T : new()
        {
            if (commitEdit && grid != null)
                grid.CommitEdit(DataGridEditingUnit.Row, true);
            if (items.Count == 0 || !isBlank(items[items.Count - 1]))
                items.Add(new T());
        }

        private void AddEmptyParametersRow(bool commitEdit)
        {
            EnsureBlankRow(rcfVM.Parameters, grdParameters, commitEdit, p => string.IsNullOrWhiteSpace(p.ParamName) && string.IsNullOrWhiteSpace(p.ParamExpression));
        }

        private void AddEmptyConditionParamRow(bool commitEdit)
        {
            EnsureBlankRow(rcfVM.SelectedConstraints, grdSelectedConstraints, commitEdit, c => string.IsNullOrWhiteSpace(c.ConstraintName) && string.IsNullOrWhiteSpace(c.ConstraintExpression));
        }

        private void AddEmptyFilterParametersRow(bool commitEdit)
        {
            EnsureBlankRow(rcfVM.FilterParameters, gridFilterParam, commitEdit, f => string.IsNullOrWhiteSpace(f.ParamExpression) && string.IsNullOrWhiteSpace(f.ParamValue));
        }

        private void AddEmptyAdditionalInfoRow(bool commitEdit)
        {
            EnsureBlankRow(rcfVM.AdditionalInfoParameters, gridAdditionalInfoParam, commitEdit, a => string.IsNullOrWhiteSpace(a.ParamName) && string.IsNullOrWhiteSpace(a.ParamExpression));
        }

        /// <summary>Opens the filter and additional-info sections that hold entries.</summary>
        private void SetExpanderState()
        {
            foreach (Expander expander in Helper.FindVisualChildren<Expander>(gridParameters))
            {
                DataGrid grid = expander.Content as DataGrid;
                if (grid != null)
                    expander.IsExpanded = grid.Items.Count > 1;
            }
        }

        #endregion

        #region Values grids

        /// <summary>Value rows can be edited only once the default row is complete (when defaults are allowed).</summary>
        private void EnableDisableValuesGrid()
        {
            bool defaultsMissing = false;
            if (rcfVM.AllowDefault && rcfVM.SelectedParametersAndConstraintsData.Rows.Count > 2)
            {
                DataRow row = rcfVM.SelectedParametersAndConstraintsData.Rows[2];
                defaultsMissing = rcfVM.Parameters.Any(p => rcfVM.SelectedParametersAndConstraintsData.Columns.Contains(p.ParamName) && string.IsNullOrWhiteSpace(row[p.ParamName].ToString()));
            }
            grdParametersAndConstraintsValues.IsReadOnly = defaultsMissing;
        }

        /// <summary>In configuration without editing rights the parameter value columns are read-only.</summary>
        private void DisableValuesColumnForParameterValue()
        {
            ParamValuesColumnsDisabled = WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION && !rcfVM.AllowEditingInConfigMode;
            foreach (DataGridColumn col in grdParametersAndConstraintsValues.Columns.Where(c => rcfVM.Parameters.Any(p => p.ParamName == c.Header.ToString())))
                col.IsReadOnly = ParamValuesColumnsDisabled;
            DataGridRow defaultRow = grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2) as DataGridRow;
            for (int i = 0; defaultRow != null && i < grdSelectedParametersAndConstraints.Columns.Count; i++)
            {
                DataGridCell cell = Helper.GetCell(grdSelectedParametersAndConstraints, defaultRow, i);
                CheckBox header = grdSelectedParametersAndConstraints.Columns[i].Header as CheckBox;
                string name = header != null ? header.Content.ToString() : grdSelectedParametersAndConstraints.Columns[i].Header.ToString();
                if (cell != null && rcfVM.Parameters.Any(p => p.ParamName == name))
                    cell.IsEnabled = !ParamValuesColumnsDisabled;
            }
        }

        /// <summary>Removes the error and duplicate colours from every cell of the values grid.</summary>
        private void ClearHighlightedCells()
        {
            for (int row = 0; row < grdParametersAndConstraintsValues.Items.Count; row++)
                for (int col = 0; col < grdParametersAndConstraintsValues.Columns.Count; col++)
                {
                    DataGridCell cell = Helper.GetCell(grdParametersAndConstraintsValues, row, col);
                    if (cell != null)
                    {
                        cell.ClearValue(DataGridCell.BackgroundProperty);
                        cell.SetValue(ToolTipService.IsEnabledProperty, false);
                        cell.ToolTip = string.Empty;
                    }
                }
        }

        /// <summary>Each header check box shows its full name as tooltip, since narrow columns cut it.</summary>
        private void SetReferenceTextTooltip()
        {
            foreach (DataGridColumn col in grdSelectedParametersAndConstraints.Columns)
            {
                CheckBox header = col.Header as CheckBox;
                if (header != null)
                    header.ToolTip = header.Content;
            }
        }

        /// <summary>Two values are equal as numbers (both ends of a range) or, otherwise, as text ignoring case.</summary>
        private bool IsValueEqual(string first, string second, ValueType valueType, OperatorType op)
        {
            if (valueType == ValueType.DFM_INT || valueType == ValueType.DFM_LONG || valueType == ValueType.DFM_DOUBLE)
            {
                string[] a = (first ?? string.Empty).Split(':'), b = (second ?? string.Empty).Split(':');
                if (a.Length != b.Length)
                    return false;
                for (int i = 0; i < a.Length; i++)
                {
                    double x, y;
                    if (!double.TryParse(a[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x)
                        || !double.TryParse(b[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y) || x != y)
                        return false;
                }
                return true;
            }
            return string.Equals((first ?? string.Empty).Trim(), (second ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Images

        /// <summary>Fetches the rule images for the current selection from the host and shows them.</summary>
        private void UpdateImages(bool showAll)
        {
            var img16 = new Dictionary<int, IntPtr>();
            var img30 = new Dictionary<int, IntPtr>();
            var img41 = new Dictionary<int, IntPtr>();
            var img150 = new Dictionary<int, IntPtr>();
            var img250 = new Dictionary<int, IntPtr>();
            var associated = new Dictionary<string, Dictionary<int, IntPtr>>();
            GUIApp.GetRuleImagePaths(rcfVM.SelectedModule, rcfVM.SelectedModuleCategory, rcfVM.SelectedFeature, rcfVM.SelectedObject1, rcfVM.SelectedObject2,
                ref img16, ref img30, ref img41, ref img150, ref img250, ref associated);
            UpdateImages(img16, img30, img41, img150, img250, associated, showAll);
        }

        /// <summary>
        /// The host hands bitmaps as handles: the first small one becomes the window icon, the
        /// 150x100 ones (and with showAll the associated ones) are listed as reference images.
        /// </summary>
        private void UpdateImages(Dictionary<int, IntPtr> img16, Dictionary<int, IntPtr> img30, Dictionary<int, IntPtr> img41, Dictionary<int, IntPtr> img150,
            Dictionary<int, IntPtr> img250, Dictionary<string, Dictionary<int, IntPtr>> associated, bool showAll)
        {
            if (img16.Count > 0)
                Icon = ToImage(img16.OrderBy(i => i.Key).First().Value);
            var images = img150.OrderBy(i => i.Key).Select(i => i.Value).ToList();
            if (showAll)
                images.AddRange(associated.Values.SelectMany(d => d.Values));
            RefImages.ItemsSource = images.Select(ToImage).Where(i => i != null).Select(i => new Image { Source = i, Width = 150, Height = 100, Margin = new Thickness(2) }).ToList();
        }

        private static ImageSource ToImage(IntPtr hBitmap)
        {
            if (hBitmap == IntPtr.Zero)
                return null;
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
