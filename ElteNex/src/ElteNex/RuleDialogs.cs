using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ElteNex
{
    /// <summary>Plain layout of the small dialogs: their content above OK and Cancel.</summary>
    internal static class DialogLayout
    {
        public static void Build(Window dialog, string title, UIElement content, Action onOk)
        {
            dialog.Title = title;
            dialog.SizeToContent = SizeToContent.WidthAndHeight;
            dialog.WindowStartupLocation = WindowStartupLocation.Manual;
            dialog.ResizeMode = ResizeMode.NoResize;
            var ok = new Button { Content = "OK", Width = 70, Margin = new Thickness(4), IsDefault = true };
            var cancel = new Button { Content = "Cancel", Width = 70, Margin = new Thickness(4), IsCancel = true };
            ok.Click += (s, e) => { onOk(); dialog.DialogResult = true; };
            // As in HelpWindow: the Escape that closes a dialog must not close the rule window.
            dialog.PreviewKeyDown += (s, e) => { if (e.Key == System.Windows.Input.Key.Escape) Helper.popUpDialog = true; };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var panel = new StackPanel { Margin = new Thickness(6), MinWidth = 240 };
            panel.Children.Add(content);
            panel.Children.Add(buttons);
            dialog.Content = panel;
        }

        /// <summary>Name of the column edited for the item in Helper.param.</summary>
        public static string ColumnName(DFXParameterBase param)
        {
            if (param is DFXParameterExpression)
                return ((DFXParameterExpression)param).ParamName;
            if (param is DFXConstraintData)
                return ((DFXConstraintData)param).ConstraintName;
            return null;
        }
    }

    /// <summary>
    /// Picks a parameter expression from the parameters the host offers and writes it into the
    /// cell it was opened from: the item's expression in the parameter grids, or the value in the
    /// values table.
    /// </summary>
    public class AddConstriant : Window
    {
        private readonly TextBox expression = new TextBox { MinWidth = 300, Margin = new Thickness(0, 0, 0, 4) };
        private readonly ListBox offered = new ListBox { Height = 200 };
        private bool valueCell;

        public AddConstriant(RuleCreationFrameworkVM vm, string text, bool isFactorConfigParm, bool isSingleParam)
        {
            expression.Text = text;
            // Callers may set the Helper state (cell, item) after creating the dialog: read it when shown.
            Loaded += (s, e) =>
            {
                var exp = Helper.param as DFXParameterExpression;
                valueCell = Helper.paramExpCell != null && DataGridRow.GetRowContainingElement(Helper.paramExpCell)?.Item is DataRowView;
                if (valueCell && exp != null && vm.AvailableConfigParams.ContainsKey(exp))
                    offered.ItemsSource = vm.AvailableConfigParams[exp].Select(a => a.ConstraintWithSymbolName).ToList();
                else if (valueCell && isFactorConfigParm && vm.AvailableConstraints != null && exp != null)
                    offered.ItemsSource = vm.AvailableConstraints.Where(a => exp.AllowedConfigParams.Contains(a.ParamNamewithoutSymbol)).Select(a => a.ConstraintWithSymbolName).ToList();
                else
                    offered.ItemsSource = Helper._parts.ToList();
            };
            // One parameter replaces the text; otherwise the picked one is added to the expression.
            offered.MouseDoubleClick += (s, e) =>
            {
                if (offered.SelectedItem == null) return;
                expression.Text = isSingleParam || string.IsNullOrWhiteSpace(expression.Text) ? offered.SelectedItem.ToString() : expression.Text + offered.SelectedItem;
            };
            var panel = new StackPanel();
            panel.Children.Add(expression);
            panel.Children.Add(offered);
            DialogLayout.Build(this, "Parameter Expression", panel, Apply);
        }

        private void Apply()
        {
            string text = expression.Text.Trim();
            if (valueCell)
            {
                // Headers of the default-value grid are check boxes holding the column name.
                object header = Helper.paramExpCell.Column.Header;
                var row = (DataRowView)DataGridRow.GetRowContainingElement(Helper.paramExpCell).Item;
                row[header is CheckBox ? ((CheckBox)header).Content.ToString() : header.ToString()] = text;
            }
            else if (Helper.param is DFXParameterExpression)
                ((DFXParameterExpression)Helper.param).ParamExpression = text;
            else if (Helper.param is DFXConstraintData)
                ((DFXConstraintData)Helper.param).ConstraintExpression = text;
            else if (Helper.param is DFXFilterParameter)
                ((DFXFilterParameter)Helper.param).ParamExpression = text;
            else if (Helper.param is DFXAdditionalInfoParam)
                ((DFXAdditionalInfoParam)Helper.param).ParamExpression = text;
        }
    }

    /// <summary>
    /// Chooses the values of an "ANY" operator: several from the list, or typed separated by
    /// commas, optionally with the cell's own operator. The result goes to the default row, the
    /// values row or the filter parameter, as Helper says.
    /// </summary>
    public class ParamExpression : Window
    {
        private readonly ListBox list = new ListBox { SelectionMode = SelectionMode.Multiple, Height = 200, MinWidth = 200 };
        private readonly TextBox typed = new TextBox { MinWidth = 200 };
        private readonly ComboBox op = new ComboBox { Margin = new Thickness(0, 0, 0, 4) };

        public ParamExpression(RuleCreationFrameworkVM vm, List<string> values, bool showOperator)
        {
            string name = DialogLayout.ColumnName(Helper.param);
            string current = CurrentText(vm, name);
            var panel = new StackPanel();
            if (showOperator)
            {
                var exp = Helper.param as DFXParameterExpression;
                var con = Helper.param as DFXConstraintData;
                op.ItemsSource = exp != null ? exp.AllowedOperators : con?.AllowedOperators;
                op.SelectedItem = current.Length >= 11 ? current.Substring(0, 11).Trim() : (exp != null ? exp.ParamOperator : con?.ConstraintSelectedOpearator);
                if (current.Length >= 11)
                    current = current.Substring(11);
                panel.Children.Add(op);
            }
            var chosen = current.Split(',').Select(v => v.Trim()).ToList();
            if (values != null)
            {
                list.ItemsSource = values;
                foreach (string v in values.Where(v => chosen.Contains(v)))
                    list.SelectedItems.Add(v);
                panel.Children.Add(list);
            }
            else
            {
                typed.Text = current;
                panel.Children.Add(typed);
            }
            DialogLayout.Build(this, "Values", panel, () => Apply(vm, name, values != null, showOperator));
        }

        private static string CurrentText(RuleCreationFrameworkVM vm, string name)
        {
            if (Helper.isParamDefaultExpression && name != null)
                return vm.SelectedParametersAndConstraintsData.Rows[2][name].ToString();
            if (Helper.isParamValueExpression && name != null)
                return vm.ParameterAndConstraintsValues.Rows[Helper.currentRow][name].ToString();
            return (Helper.param as DFXFilterParameter)?.ParamValue ?? string.Empty;
        }

        private void Apply(RuleCreationFrameworkVM vm, string name, bool fromList, bool showOperator)
        {
            string result = fromList ? string.Join(",", list.SelectedItems.Cast<object>()) : string.Join(",", typed.Text.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0));
            if (Helper.anyTextbox != null)
                Helper.anyTextbox.Text = result;
            if (showOperator && op.SelectedItem != null)
                result = " " + op.SelectedItem.ToString().PadRight(10, ' ') + result;
            if (Helper.isParamDefaultExpression && name != null)
                vm.SelectedParametersAndConstraintsData.Rows[2][name] = result;
            else if (Helper.isParamValueExpression && name != null)
                vm.ParameterAndConstraintsValues.Rows[Helper.currentRow][name] = result;
            else if (Helper.param is DFXFilterParameter)
                ((DFXFilterParameter)Helper.param).ParamValue = result;
        }
    }

    /// <summary>
    /// Sets how a parameter or condition is validated: its operator and the operators a value row
    /// may choose instead, from the supported operators the caller refreshes first.
    /// </summary>
    public class CustomValidation : Window
    {
        private readonly ComboBox op = new ComboBox();
        private readonly ListBox allowed = new ListBox { SelectionMode = SelectionMode.Multiple, Height = 120 };
        private readonly CheckBox common = new CheckBox { Content = "Use common operator", Margin = new Thickness(0, 4, 0, 4) };

        public CustomValidation(RuleCreationFrameworkVM vm)
        {
            var exp = Helper.param as DFXParameterExpression;
            var con = Helper.param as DFXConstraintData;
            op.ItemsSource = vm.SupportedOperators;
            allowed.ItemsSource = vm.SupportedOperators;
            op.SelectedItem = exp != null ? exp.ParamOperator : con?.ConstraintSelectedOpearator;
            common.IsChecked = exp != null ? exp.UseCommonOperator : con == null || con.UseCommonOperator;
            foreach (string o in (exp != null ? exp.AllowedOperators : con?.AllowedOperators) ?? new List<string>())
                allowed.SelectedItems.Add(o);
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "Operator" });
            panel.Children.Add(op);
            panel.Children.Add(common);
            panel.Children.Add(new TextBlock { Text = "Allowed operators" });
            panel.Children.Add(allowed);
            DialogLayout.Build(this, "Validation", panel, () => Apply(exp, con));
        }

        private void Apply(DFXParameterExpression exp, DFXConstraintData con)
        {
            string selected = op.SelectedItem as string ?? string.Empty;
            var operators = allowed.SelectedItems.Cast<string>().ToList();
            if (exp != null)
            {
                exp.ParamOperator = selected;
                exp.UseCommonOperator = common.IsChecked == true;
                exp.AllowedOperators = operators;
            }
            else if (con != null)
            {
                con.ConstraintSelectedOpearator = selected;
                con.UseCommonOperator = common.IsChecked == true;
                con.AllowedOperators = operators;
            }
        }
    }

    /// <summary>
    /// Asks the host whether the parameters the rule uses can be checked, and shows its answer.
    /// </summary>
    public class RuleFeasibility : Window
    {
        public RuleFeasibility(RuleCreationFrameworkVM vm)
        {
            RuleData ruleData = new RuleData();
            DFXRuleParameter ruleParameter = new DFXRuleParameter();
            ruleParameter.Expressions.AddRange(vm.Parameters.Where(p => !string.IsNullOrWhiteSpace(p.ParamExpression)));
            ruleParameter.Constraints.AddRange(vm.SelectedConstraints.Where(c => !string.IsNullOrWhiteSpace(c.ConstraintExpression))
                .Select(c => new DFXParameterConstraint { Name = c.ConstraintName, ParamExp = c.ConstraintExpression, Status = c.Status }));
            ruleParameter.FilterParams.AddRange(vm.FilterParameters.Where(f => !string.IsNullOrWhiteSpace(f.ParamExpression)));
            ruleParameter.AdditionalInfoParams.AddRange(vm.AdditionalInfoParameters.Where(a => !string.IsNullOrWhiteSpace(a.ParamExpression)));
            ruleData.RuleParameters.Add(ruleParameter);
            vm.CollectRuleData(ref ruleData);
            string message = string.Empty;
            bool feasible = GUIApp.IsValidParametersUsed(ruleData, ref message);
            string text = feasible ? "The rule can be checked with the selected parameters." : (string.IsNullOrEmpty(message) ? "The rule cannot be checked with the selected parameters." : message);
            DialogLayout.Build(this, "Rule Feasibility", new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 400, Margin = new Thickness(0, 0, 0, 6) }, () => { });
        }
    }
}
