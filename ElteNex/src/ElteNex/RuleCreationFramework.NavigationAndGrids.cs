/*
 * Event handlers for the rule-creation window that react to feature, object and rule-name changes,
 * open file and constraint dialogs, and keep the parameter and value grids laid out together.
 * Feature and object changes go to GUIApp for supported objects and images, then to UpdateImages,
 * and each selection change clears constraint data in rcfVM. Two DataGrids are kept in step
 * through their SizeChanged and LayoutUpdated handlers: the header grid
 * grdSelectedParametersAndConstraints sets column widths, the values grid
 * grdParametersAndConstraintsValues copies them by index, and the two grids mirror each other's
 * scroll bars. The _columnWidthChanging and _handlerAdded flags, with currentCell and
 * imposedControls, let a control drawn over a cell follow that cell while a column is being
 * resized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.Concurrent;

namespace ElteNex
{
    using System.Windows.Media;
    using Microsoft.Win32;
    using System.Windows.Documents.Serialization;
    using System.Windows.Input;
    using System.Xml.Serialization;
    using System.Windows.Markup;
    using System.ComponentModel;
    using ElteNex.Properties;
    using System.Data;

    /// <summary>
    /// Interaction logic for RuleCreationFramework.xaml
    /// </summary>
    public partial class RuleCreationFramework : Window
    {
        void Objects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedObject1 = sender as System.Windows.Controls.ComboBox;
            // Runs only when an item is selected and its text differs from featureSelection. When
            // it runs, the new text is stored and the image maps are fetched again for the current
            // module, category, feature and both objects.
            if (selectedObject1.SelectedItem != null && (string.IsNullOrEmpty(featureSelection) ||
                featureSelection != selectedObject1.SelectedItem.ToString()))
            {
                featureSelection = selectedObject1.SelectedItem.ToString();
                // GetRuleImagePaths fills these empty maps by ref, and UpdateImages then shows
                // them; false is the last argument in both selection handlers.
                Dictionary<int, IntPtr> paramspngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> constrpngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> valuespngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> resultpngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> otherpngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<string, System.Collections.Generic.Dictionary<int, IntPtr>> imagemap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, IntPtr>>();
                GUIApp.GetRuleImagePaths(rcfVM.SelectedModule, rcfVM.SelectedModuleCategory, rcfVM.SelectedFeature, rcfVM.SelectedObject1,
                    rcfVM.SelectedObject2, ref paramspngmap, ref constrpngmap, ref valuespngmap, ref resultpngmap, ref otherpngmap, ref imagemap);
                UpdateImages(paramspngmap, constrpngmap, valuespngmap, resultpngmap, otherpngmap, imagemap, false);
            }
            // Runs even when the guard above skipped the image refresh, so any selection event,
            // including one with no selected item, drops the constraint data.
            rcfVM.ClearConstraintsData();
        }

        void Features_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedFeature = sender as System.Windows.Controls.ComboBox;
            if (selectedFeature.SelectedItem != null && (string.IsNullOrEmpty(featureSelection) ||
                featureSelection != selectedFeature.SelectedItem.ToString()))
            {
                // Runs before featureSelection is updated, so the supported-object lists and
                // default objects are set for the new feature before the images are fetched.
                ConfigureSupportedObjects();
                featureSelection = selectedFeature.SelectedItem.ToString();
                Dictionary<int, IntPtr> paramspngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> constrpngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> valuespngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> resultpngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> otherpngmap = new System.Collections.Generic.Dictionary<int, IntPtr>();
                Dictionary<string, System.Collections.Generic.Dictionary<int, IntPtr>> imagemap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, IntPtr>>();
                // Passes the combo box's selected text as the feature, not rcfVM.SelectedFeature
                // as the object handler does.
                GUIApp.GetRuleImagePaths(rcfVM.SelectedModule, rcfVM.SelectedModuleCategory, selectedFeature.SelectedItem.ToString(), rcfVM.SelectedObject1,
                    rcfVM.SelectedObject2, ref paramspngmap, ref constrpngmap, ref valuespngmap, ref resultpngmap, ref otherpngmap, ref imagemap);
                UpdateImages(paramspngmap, constrpngmap, valuespngmap, resultpngmap, otherpngmap, imagemap, false);
            }
            rcfVM.ClearConstraintsData();
            // In the creation stage, changing the feature clears all view-model data, not just the
            // constraints that were cleared above.
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
                rcfVM.ClearAllData();
        }

        private void ConfigureSupportedObjects()
        {
            List<string> sourceSupportedObjects = new System.Collections.Generic.List<string>();
            List<string> targetSupportedObjects = new System.Collections.Generic.List<string>();
            // Both lists start empty and are filled by ref for the selected module, category and
            // feature. They are then given to the view model, which drives the object combo boxes.
            GUIApp.GetSourceSupportedObjects(rcfVM.SelectedModule, rcfVM.SelectedModuleCategory, rcfVM.SelectedFeature, ref sourceSupportedObjects);
            GUIApp.GetTargetSupportedObjects(rcfVM.SelectedModule, rcfVM.SelectedModuleCategory, rcfVM.SelectedFeature, ref targetSupportedObjects);
            rcfVM.SourceSupportedObjects = sourceSupportedObjects;
            rcfVM.TargetSupportedObjects = targetSupportedObjects;
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
            {
                string defaultSourceObject = string.Empty, defaultTargetObject = string.Empty;
                GUIApp.GetDefaultSourceObject(rcfVM.SelectedFeature, ref defaultSourceObject);
                GUIApp.GetDefaultTargetObject(rcfVM.SelectedFeature, ref defaultTargetObject);
                // Defaults are applied only when both a source and a target default exist. If only
                // one exists, neither selection changes.
                if (!string.IsNullOrEmpty(defaultSourceObject) && !string.IsNullOrEmpty(defaultTargetObject))
                {
                    rcfVM.SelectedObject1 = defaultSourceObject;
                    rcfVM.SelectedObject2 = defaultTargetObject;
                }
            }
            // Controlling Visibility of Reference configuration based on whether Reference object is supported by the selected feature
            if (sourceSupportedObjects != null && sourceSupportedObjects.Count > 0 && 
                targetSupportedObjects != null && targetSupportedObjects.Count > 0)
            {
                // Row 11 becomes a 7-pixel spacer and row 12 sizes to its content. When either
                // list is empty, both rows collapse to zero height and both object selections are
                // cleared.
                gridRuleDetails.RowDefinitions[11].Height = new GridLength(7);
                gridRuleDetails.RowDefinitions[12].Height = new GridLength(1, GridUnitType.Auto);
            }
            else
            {
                rcfVM.SelectedObject1 = rcfVM.SelectedObject2 = string.Empty;
                gridRuleDetails.RowDefinitions[11].Height = new GridLength(0);
                gridRuleDetails.RowDefinitions[12].Height = new GridLength(0);
            }
        }

        private void RuleName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The previous name is kept so that a description or summary generated from it can be
            // recognised and regenerated. For example, if the name goes from "Wall gap" to "Wall
            // gaps", the description "Rule checks wall gap." becomes "Rule checks wall gaps.".
            string oldName = ruleNameBeforeTextChange;
            var tb = sender as System.Windows.Controls.TextBox;
            ruleNameBeforeTextChange = tb.Text;
            if (!string.IsNullOrWhiteSpace(tb.Text))
            {
                if (this.WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                {
                    if (GUIApp.IsProductRule())
                        this.Title = "Rule Modeler (Product Rule) - " + tb.Text;
                    else
                        this.Title = "Rule Modeler (Custom Rule) - " + tb.Text;
                    // Only an empty description, or one that still equals the text generated from
                    // the old name, is overwritten, so text the user typed is kept.
                    if (string.IsNullOrEmpty(rcfVM.RuleDescription) || rcfVM.RuleDescription.Equals("Rule checks " + oldName.ToLower() + "."))
                        rcfVM.RuleDescription = "Rule checks " + tb.Text.ToLower() + ".";
                    // The operators group as A || (B && C): an empty summary is always replaced,
                    // and a non-empty one only if it matches the text built from the old name. For
                    // "wall gap" that text is "Wall gap as per value configured in UI.".
                    if (string.IsNullOrEmpty(rcfVM.RuleSummary) || (!String.IsNullOrEmpty(oldName)) && rcfVM.RuleSummary.Equals(oldName.Substring(0, 1).ToUpper() + oldName.Substring(1) + " as per value configured in UI."))
                        rcfVM.RuleSummary = tb.Text.Substring(0, 1).ToUpper() + tb.Text.Substring(1) + " as per value configured in UI.";
                }
                else
                {
                    // In the configuration stage the title is just the rule name, with no product
                    // or custom prefix, and the description and summary are left unchanged.
                    this.Title = tb.Text;
                }
            }
            else
            {
                this.Title = "New Rule Creation";
                // When the name is cleared, only the texts generated from the last name are
                // emptied, and text typed by the user stays.
                if (!string.IsNullOrEmpty(oldName) && rcfVM.RuleDescription.Equals("Rule checks " + oldName.ToLower() + "."))
                    rcfVM.RuleDescription = string.Empty;
                if (!string.IsNullOrEmpty(oldName) && rcfVM.RuleSummary.Equals(oldName.Substring(0, 1).ToUpper() + oldName.Substring(1) + " as per value configured in UI."))
                    rcfVM.RuleSummary = string.Empty;
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            // The button's caption decides its action: "Browse..." picks an existing help file,
            // and "Edit" opens the help file for editing. Any other caption does nothing.
            if (btnBrowse.Content.ToString().Equals("Browse..."))
            {
                BrowseHelpFile();
            }
            else if (btnBrowse.Content.ToString().Equals("Edit"))
            {
                // Editing needs a rule name, so with no name only a message box is shown.
                if (string.IsNullOrEmpty(rcfVM.RuleName))
                    System.Windows.MessageBox.Show("Please enter rule name before editing rule help file.", this.Title, System.Windows.MessageBoxButton.OK);
                else
                    EditHelpFile(false);
            }
        }

        private void BrowseHelpFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "HTML Files (*.htm, *.html)|*.htm;*.html";
            // The path is stored only if the dialog was confirmed and the file exists. Cancelling
            // leaves HelpFilePath as it was.
            if (openFileDialog.ShowDialog() == true && File.Exists(openFileDialog.FileName))
            {
                rcfVM.HelpFilePath = openFileDialog.FileName;
            }
        }

        private void btnBrowseImage_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Rule Images (*.bmp, *.jpg, *.jpeg, *.png)|*.bmp;*.jpg;*.jpeg;*.png";
            // Same pattern as the help file: only a confirmed, existing bmp, jpg, jpeg or png file
            // replaces ImageFilePath.
            if (openFileDialog.ShowDialog() == true && File.Exists(openFileDialog.FileName))
            {
                rcfVM.ImageFilePath = openFileDialog.FileName;
            }
        }

        private void gridStages_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Sets the spacer tile to the full stage-grid width and 2 pixels high.
            VerticalSpacer.Viewport = new Rect(0, 0, gridStages.ActualWidth, 2); 
            // Aligns the header row of the parameter and value grids with the stage list. For
            // example, with stage rows of 30, 40 and 20 pixels, this is 30 + 40 + 10 - 3 = 77
            // pixels.
            gridParameters.RowDefinitions[0].Height = new GridLength(gridStages.RowDefinitions[0].ActualHeight + gridStages.RowDefinitions[1].ActualHeight + (gridStages.RowDefinitions[2].ActualHeight / 2) - 3, GridUnitType.Pixel);
            gridValues.RowDefinitions[0].Height = new GridLength(gridStages.RowDefinitions[0].ActualHeight + gridStages.RowDefinitions[1].ActualHeight + (gridStages.RowDefinitions[2].ActualHeight / 2) - 3, GridUnitType.Pixel);
            // Row 2 of the values grid spans from the middle of stage row 2 to the middle of stage
            // row 5, plus all of rows 3 and 4. With rows 2 to 5 at 20, 30, 30 and 20 pixels, this
            // is 10 + 30 + 30 + 10 = 80 pixels.
            gridValues.RowDefinitions[2].Height = new GridLength((gridStages.RowDefinitions[2].ActualHeight / 2) + gridStages.RowDefinitions[3].ActualHeight + gridStages.RowDefinitions[4].ActualHeight + (gridStages.RowDefinitions[5].ActualHeight / 2), GridUnitType.Pixel);
        }
        
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // The name is trimmed before validation, so leading or trailing spaces never reach the
            // checks or the saved rule.
            rcfVM.RuleName = rcfVM.RuleName.Trim();
            // The stage advances only if the current stage is valid. The stage reached is then
            // marked as available in StagesAvailable.
            if (ValidStage(rcfVM.CurrentStage))
            {
                SetCurrentStage(rcfVM.CurrentStage.Next());
                rcfVM.StagesAvailable[rcfVM.CurrentStage] = true;
            }
        }

        private void btnPrev_Click(object sender, RoutedEventArgs e)
        {
            // Going back runs no validation.
            SetCurrentStage(rcfVM.CurrentStage.Previous());
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        
        private void gridParameters_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Makes the spacer tile 2 pixels wide and as tall as the parameter grid's header row,
            // so it follows that row after gridStages_SizeChanged resizes it.
            ConciseRuleDetailsHorizontalSpacerParameters.Viewport = new Rect(0, 0, 2, gridParameters.RowDefinitions[0].ActualHeight);;
        }

        private void gridValues_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ConciseRuleDetailsHorizontalSpacerValues.Viewport = new Rect(0, 0, 2, gridValues.RowDefinitions[0].ActualHeight);

            // Column widths are spread out only on the Values stage and only when the width
            // changed, not on height-only changes.
            if (rcfVM.CurrentStage == RuleStage.Values && e.WidthChanged)
            {
                double columnSum = 0;
                foreach (DataGridColumn column in grdSelectedParametersAndConstraints.Columns)
                {
                    if (!column.Header.ToString().Contains("AlertValue"))
                    {
                        // The change in width is shared equally among the columns that are not
                        // AlertValue. The divisor drops by one when labels are not allowed. For
                        // example, with a growth of 60 pixels, 4 such columns and AllowLabel
                        // false, the divisor is 3, so each column in the loop grows by 20.
                        column.Width = new DataGridLength(column.Width.Value + ((e.NewSize.Width - e.PreviousSize.Width) / (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1))));
                        columnSum += column.Width.Value;
                    }
                }
                // Due to rounding issues we need to fill experienced gap
                if (e.NewSize.Width > columnSum + 1)
                {
                    foreach (DataGridColumn column in grdSelectedParametersAndConstraints.Columns)
                    {
                        if (!column.Header.ToString().Contains("AlertValue"))
                            column.Width = new DataGridLength(column.Width.Value + ((e.NewSize.Width - columnSum - 1) / (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1))));
                    }
                }
            }
        }

        private void FilterParamComboboxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing a filter parameter's operator calls AddEmptyFilterParametersRow with true.
            AddEmptyFilterParametersRow(true);
        }

        private void SelectedConstraint_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ParameterOperatorCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing a parameter's operator calls AddEmptyParametersRow with true.
            AddEmptyParametersRow(true);
        }

        /// <summary>
        /// Loaded can fire more than once for the same combo box, so the handler is removed before
        /// it is added. This keeps exactly one subscription.
        /// </summary>
        private void FilterParamOperatorComboboxLoaded(object sender, RoutedEventArgs e)
        {
            ((ComboBox)sender).DropDownOpened -= FilterParamOperatorComboboxOpened;
            ((ComboBox)sender).DropDownOpened += FilterParamOperatorComboboxOpened;
        }

        private void FilterParamOperatorComboboxOpened(object sender, EventArgs e)
        {
            // Uses the filter grid's selected row, so the operator list shown is refreshed for
            // that row each time the drop-down opens.
            var dgFilterParam = (DFXFilterParameter)this.gridFilterParam.SelectedItem;
            dgFilterParam.SupportedOperators = rcfVM.GetSingleParamExpressionDetails(dgFilterParam.ParamExpression).SupportedOperators;
        }

        private void DefineSupportedOperatorsForExpr(string paramExpression)
        {
            bool isParamInput = false;
            long expressionValueDefault = 0L, paramType = 0;
            // GUIApp reports the expression's value type by ref. Only that value picks the
            // operator list here, and the param type and input flag are not used.
            GUIApp.GetExpressionValueAndParamType(paramExpression, ref expressionValueDefault, ref paramType, ref isParamInput);
            // Numeric types get the full supportedOperators list, bool gets only "=", and string,
            // date, colour and custom types get "=" and "ANY". Any other type leaves
            // rcfVM.SupportedOperators as it was, because there is no default case.
            switch ((ValueType)expressionValueDefault)
            {
                case ValueType.DFM_INT:
                case ValueType.DFM_LONG:
                case ValueType.DFM_DOUBLE:
                    rcfVM.SupportedOperators = supportedOperators; break;
                case ValueType.DFM_BOOL: rcfVM.SupportedOperators = new List<string> { "=" }; break;
                case ValueType.DFM_CSTRINGPTR: case ValueType.DFM_COLEDATETIMEPTR: case ValueType.DFM_COLORREF: case ValueType.DFM_CUSTOM: rcfVM.SupportedOperators = new List<string> { "=", "ANY" }; break;
            }
        }

        // Sets supported operator for either a parameter's value or its default in the ParameterOperator combo box
        private void DefineSupportedOperators()
        {
            // Helper.param is a shared static set by ShowAddConstraintDlg. A parameter uses its
            // ParamExpression and a constraint uses its ConstraintExpression. If it is null or
            // some other type, nothing changes.
            if (Helper.param != null)
            {
                if (Helper.param is DFXParameterExpression)
                    DefineSupportedOperatorsForExpr((Helper.param as DFXParameterExpression).ParamExpression);
                else if (Helper.param is DFXConstraintData)
                    DefineSupportedOperatorsForExpr((Helper.param as DFXConstraintData).ConstraintExpression);
            }
        }

        private void grdSelectedParametersAndConstraints_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets up each header column: AlertValue columns are hidden, the label column is
            // hidden unless labels are allowed, and every other column gets a checkbox header and
            // an equal width.
            foreach (DataGridColumn column in grdSelectedParametersAndConstraints.Columns)
            {
                // If header contains this string then it can only be the AlertValue column (and not a parameter or constraint)
                if (column.Header.ToString().Contains("AlertValue"))
                {
                    column.Visibility = Visibility.Hidden;
                }
                else if (column.Header.ToString().Equals(Properties.Resources.LabelColumnName) == true && rcfVM.AllowLabel == false)
                    column.Visibility = Visibility.Hidden;
                else
                {
                    // The checkbox starts from the parameter's Validate flag. If a selected
                    // constraint has the same name, its Status is used instead.
                    bool activeStatus = false;
                    DFXParameterExpression param = rcfVM.Parameters.Where(itrParam => itrParam.ParamName == column.Header.ToString()).FirstOrDefault();
                    if (param != null) activeStatus = param.Validate;
                    DFXConstraintData constraint = rcfVM.SelectedConstraints.Where(itrConstraint => itrConstraint.ConstraintName == column.Header.ToString()).FirstOrDefault();
                    if (constraint != null) activeStatus = constraint.Status;
                    // A CheckBox's ToString begins with its type name, so headers already turned
                    // into checkboxes on an earlier Loaded are skipped here. The label column
                    // never gets a checkbox.
                    if (!column.Header.ToString().Contains("System.Windows.Controls.CheckBox") &&
                        !column.Header.ToString().Equals(Properties.Resources.LabelColumnName))
                    {
                        CheckBox cb = new CheckBox();
                        cb.Content = column.Header.ToString();
                        cb.IsChecked = activeStatus;
                        cb.Click += new RoutedEventHandler(SelectedParameterActive_Changed);
                        // When there is exactly one parameter and this column is that parameter,
                        // the checkbox is hidden and Validate is forced to true. A lone parameter
                        // therefore can't be switched off, and its header stays plain text.
                        if (rcfVM.Parameters.Count == 1 && param != null)
                        {
                            cb.Visibility = Visibility.Collapsed;
                            param.Validate = true;
                        }
                        else
                            column.Header = cb;
                        column.IsReadOnly = true;
                    }
                    // The width matches the divisor used in gridValues_SizeChanged. For example, a
                    // 601-pixel grid with 5 columns that are not AlertValue and no labels gives
                    // (601 - 1) / 4 = 150 pixels per column.
                    column.Width = new DataGridLength((gridValues.ActualWidth - 1) / (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1)));
                }
            }
            // Columns can be resized only while the values grid is not hidden, because resizing
            // the header grid alone would leave the two grids misaligned.
            if (grdParametersAndConstraintsValues != null && grdParametersAndConstraintsValues.Visibility == Visibility.Hidden)
                grdSelectedParametersAndConstraints.CanUserResizeColumns = false;
            else
                grdSelectedParametersAndConstraints.CanUserResizeColumns = true;
            SetReferenceTextTooltip();
        }

        private void grdSelectedParametersAndConstraints_LayoutUpdated(object sender, EventArgs e)
        {
            // Copies widths by index, so this relies on the header grid having at least as many
            // columns as the values grid, in the same order. This runs on every layout pass of the
            // header grid.
            for (int i = 0; i < grdParametersAndConstraintsValues.Columns.Count; i++)
            {
                grdParametersAndConstraintsValues.Columns[i].Width = grdSelectedParametersAndConstraints.Columns[i].Width;
            }
            // Keeps the values grid scrolled to the same horizontal offset as the header scroll
            // viewer whenever the values viewer can scroll horizontally.
            if(ValuesSV.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                ValuesSV.ScrollToHorizontalOffset(HeaderSV.HorizontalOffset);
            // The header grid's own ScrollViewer controls whether the values grid shows a
            // horizontal bar. Before the template is applied, no viewer is found and the values
            // grid uses Auto.
            var sv = Helper.FindVisualChildren<ScrollViewer>(grdSelectedParametersAndConstraints).FirstOrDefault();
            if (sv != null)
            {
                switch (sv.ComputedHorizontalScrollBarVisibility)
                {
                    case Visibility.Visible:
                        grdParametersAndConstraintsValues.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                        break;
                    default:
                        grdParametersAndConstraintsValues.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                        break;
                }
            }
            else
                grdParametersAndConstraintsValues.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            // When constraints are selected and none of them allows a default, the third header
            // row (index 2) is collapsed and row 2 of the values grid gets 70.1 pixels instead of
            // 95.1. In the configuration stage the row height is left alone.
            if (rcfVM != null && rcfVM.SelectedConstraints.Count > 0 && !rcfVM.SelectedConstraints.Any(c => c.AllowDefault == true))
            {
                if (this.WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                    gridValues.RowDefinitions[2].Height = new GridLength(70.1);
                // ContainerFromIndex returns null while the row is not generated, so the
                // visibility change waits for a later layout pass.
                DataGridRow dgRow = (DataGridRow)grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2);
                if (dgRow != null)
                {
                    dgRow.Visibility = Visibility.Collapsed;
                    grdSelectedParametersAndConstraints.ScrollIntoView(grdSelectedParametersAndConstraints.Items[0]);
                }
            }
            else
            {
                if (this.WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                    gridValues.RowDefinitions[2].Height = new GridLength(95.1);
                DataGridRow dgRow = (DataGridRow)grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2);
                if (dgRow != null)
                    dgRow.Visibility = Visibility.Visible;
            }
            if (rcfVM != null && rcfVM.AllowDefault == false)
            {
                // Workaround to disable default row in grdParametersAndConstraintsValues. 
                // Binding IsEnabled of gridValues.RowDefinitions[2] and grdSelectedParametersAndConstraints DataGrid row with rcfVM.AllowDefault is not working. 
                // Hence grdParametersAndConstraintsValues.IsEnabled causing grid lines and all selectable rows are grayed out
                DataGridRow dgRow = (DataGridRow)grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2);
                // Called only while the row is still enabled, which keeps this handler from
                // repeating the work on every layout pass.
                if (dgRow != null && dgRow.IsEnabled == true)
                    AllowDefault_Unchecked(null, null);
            }
        }

        private void grdParametersAndConstraintsValues_LayoutUpdated(object sender, EventArgs e)
        {
            // Mirrors the header grid in the other direction: the values grid's vertical scroll
            // bar decides whether the header grid shows one. Before a viewer exists, Auto is used.
            var sv = Helper.FindVisualChildren<ScrollViewer>(grdParametersAndConstraintsValues).FirstOrDefault();
            if (sv != null)
            {
                switch (sv.ComputedVerticalScrollBarVisibility)
                {
                    case Visibility.Visible:
                        grdSelectedParametersAndConstraints.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                        break;
                    default:
                        grdSelectedParametersAndConstraints.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                        break;
                }
            }
            else
                grdSelectedParametersAndConstraints.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            //To check errors in datagrid
            if (!btnOK.IsEnabled && rcfVM.CurrentStage == RuleStage.Values && !IsHighlightedErrorCellFound())
            {
                btnOK.IsEnabled = true;
            }
        }

        private void gridValues_LayoutUpdated(object sender, EventArgs e)
        {
            try
            {
                // Positions the first imposed control over currentCell. dgcPoint is that cell's
                // top-left corner in gridValues.
                if (imposedControls.Count > 0)
                {
                    // While a column is being resized, the cell's position is read again and the
                    // control takes the cell's current width.
                    if (_columnWidthChanging)
                    {
                        dgcPoint = currentCell.TransformToAncestor(gridValues).Transform(new Point(0, 0));
                        ((FrameworkElement)imposedControls[0]).Width = currentCell.ActualWidth;
                    }

                    double offsetX = imposedControls[0].TranslatePoint(new Point(), gridValues).X;
                    double offsetY = imposedControls[0].TranslatePoint(new Point(), gridValues).Y;
                    // The new X is the old transform offset minus the control's current X plus the
                    // target X, so the control ends up at dgcPoint.X. For example, an offset of
                    // 10, a current X of 110 and a target of 150 give 50, and the control then
                    // sits at 150. Y keeps its existing offset.
                    offsetX = imposedControls[0].RenderTransform.Value.OffsetX - offsetX + dgcPoint.X;
                    offsetY = imposedControls[0].RenderTransform.Value.OffsetY;

                    // Right after a value row is added, and only if the values grid now shows a
                    // vertical scroll bar, the control moves up by one cell height. The flag is
                    // cleared so this shift happens only once.
                    if (valuesRowAdded)
                    {
                        valuesRowAdded = false;
                        ScrollViewer sv = Helper.FindVisualChildren<ScrollViewer>(grdParametersAndConstraintsValues).FirstOrDefault();
                        Visibility visiblity = sv.ComputedVerticalScrollBarVisibility;
                        if (visiblity == Visibility.Visible)
                            offsetY -= currentCell.ActualHeight;
                    }
                    var translateTransform = new TranslateTransform();
                    imposedControls[0].RenderTransform = translateTransform;
                    translateTransform.X = offsetX;
                    translateTransform.Y = offsetY;
                }
            }
            catch { }
        }

        private void grdParametersAndConstraintsValues_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (DataGridColumn column in grdParametersAndConstraintsValues.Columns)
            {
                if (column.Header.ToString().Contains("AlertValue"))
                {
                    column.Visibility = Visibility.Hidden;
                }
                else if (column.Header.ToString().Equals(Properties.Resources.LabelColumnName) == true && rcfVM.AllowLabel == false)
                    column.Visibility = Visibility.Hidden;
                else
                    column.Width = new DataGridLength((gridValues.ActualWidth - 1) / (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() - (rcfVM.AllowLabel ? 0 : 1)));
            }
        }

        private void grdSelectedParametersAndConstraints_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Each column binds through an indexer path, "[PropertyName]", so a row's value is
            // looked up by the column's name rather than through a property.
            e.Column = new DataGridTextColumn()
            {
                Header = e.PropertyName,
                Binding = new Binding("[" + e.PropertyName + "]")
                
            };

            // Watches every header column's ActualWidth so that resizing a column can be detected.
            // ColumnWidthPropertyChanged then raises the resize flag.
            PropertyDescriptor propertyDescriptor = DependencyPropertyDescriptor.FromProperty(DataGridColumn.ActualWidthProperty, typeof(DataGridColumn));
            propertyDescriptor.AddValueChanged(e.Column, new EventHandler(ColumnWidthPropertyChanged));

            DFXConstraintData constraint = null;
            if (e.PropertyName != null && e.PropertyName != "" && rcfVM.SelectedConstraints != null)
                constraint = rcfVM.SelectedConstraints.Where(c => c.ConstraintName != null && c.ConstraintName.Equals(e.PropertyName)).FirstOrDefault();
            // Constraint columns get the ConstraintHeaderBrush background and all other columns
            // get ParameterHeaderBrush. Both header styles are 22 pixels high.
            if (constraint != null)
            {
                Style s = new Style(typeof(DataGridColumnHeader));
                s.Setters.Add(new Setter(DataGridColumnHeader.BackgroundProperty, Resources["ConstraintHeaderBrush"]));
                s.Setters.Add(new Setter(DataGridColumnHeader.HeightProperty, (double.Parse("22"))));
                e.Column.HeaderStyle = s;
            }
            else
            {
                Style s = new Style(typeof(DataGridColumnHeader));
                s.Setters.Add(new Setter(DataGridColumnHeader.BackgroundProperty, Resources["ParameterHeaderBrush"]));
                s.Setters.Add(new Setter(DataGridColumnHeader.HeightProperty, (double.Parse("22"))));
                e.Column.HeaderStyle = s;
            }
        }

        private void grdParametersAndConstraintsValues_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // Value columns use the same indexer binding as the header grid but get no header
            // style or width watcher.
            e.Column = new DataGridTextColumn()
            {
                Header = e.PropertyName,
                Binding = new Binding("[" + e.PropertyName + "]")

            };
        }

        private void ColumnWidthPropertyChanged(object sender, EventArgs e)
        {
            // The flag stays set until the next mouse button release anywhere in the window. Until
            // then, gridValues_LayoutUpdated keeps resizing the imposed control.
            _columnWidthChanging = true;
            // _handlerAdded keeps the preview mouse-up handler from being registered more than
            // once while the width is changing many times during one drag.
            if (!_handlerAdded && sender != null)
            {
                _handlerAdded = true;
                Mouse.AddPreviewMouseUpHandler(this, BaseDataGrid_MouseLeftButtonUp);
            }
        }

        /// <summary>
        /// Clears the resize flag and removes itself, so the handler runs for one release only and
        /// is registered again by the next width change.
        /// </summary>
        private void BaseDataGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_columnWidthChanging)
            {
                _columnWidthChanging = false;
            }
            if (_handlerAdded)
            {
                _handlerAdded = false;
                Mouse.RemovePreviewMouseUpHandler(this, BaseDataGrid_MouseLeftButtonUp);
            }
        }

        private string GetDataGridCellText(DataGridCell dgc)
        {
            // A cell shows a TextBlock when displaying and a TextBox when editing. Any other
            // content gives an empty string.
            if (dgc.Content is TextBlock)
                return ((TextBlock)dgc.Content).Text;
            else if (dgc.Content is TextBox)
                return ((TextBox)dgc.Content).Text;
            else return string.Empty;
        }

        private void ShowAddConstraintDlg(DataGridCell dgc, bool isSingleParam)
        {
            Point point = dgc.TransformToAncestor(gridParameters).Transform(new Point(0, 0));
            // The constraint list is loaded only when Helper._parts is empty.
            if (Helper._parts.Count == 0)
                rcfVM.GetAvailableConstraints();
            AddConstriant addCnstrDlg = null;
            addCnstrDlg = new AddConstriant(rcfVM, GetDataGridCellText(dgc), false, isSingleParam);
            addCnstrDlg.Owner = this;
            // The dialog is placed 40 pixels right of and 68 pixels below the cell's top-left
            // corner, measured in window coordinates.
            Point dlgPoint = dgc.TransformToAncestor(this).Transform(new Point(0, 0));
            addCnstrDlg.Left = dlgPoint.X + 40;
            addCnstrDlg.Top = dlgPoint.Y + 68;
            currentCell = dgc;
            DataGridRow currentRowContainer = DataGridRow.GetRowContainingElement(currentCell);
            currentRow = currentRowContainer.GetIndex();
            // These Helper statics describe the cell, row and parameter being edited, and
            // DefineSupportedOperators reads Helper.param. They must be set before ShowDialog,
            // which blocks until the dialog closes. Both expression flags are reset to false here.
            Helper.param = currentRowContainer.Item as DFXParameterBase;
            Helper.paramExpression = addCnstrDlg;
            Helper.paramGrid = gridParameters;
            Helper.currentRow = currentRow;
            Helper.paramExpCell = dgc;
            Helper.isParamValueExpression = false;
            Helper.isParamDefaultExpression = false;
            addCnstrDlg.ShowDialog();
        }

        private void OnFilterParamDoubleClick(object sender, MouseEventArgs e)
        {
            var cell = sender as DataGridCell;
            // The constraint dialog opens only for a cell that is being edited in a column whose
            // header contains "Parameter".
            if (cell.IsEditing && cell.Column.Header.ToString().Contains("Parameter"))
            {
                ShowAddConstraintDlg(cell, true);
            }
            // Runs after the modal dialog has closed, or straight away when no dialog was shown.
            // It records the clicked cell, its row index and the row's filter parameter for other
            // code to use.
            currentCell = cell;
            var currentRowContainer = DataGridRow.GetRowContainingElement(cell);
            currentRow = currentRowContainer.GetIndex();
            DataUtilities.currentFilterParam = currentRowContainer.Item as DFXFilterParameter;
        }
    }
}
