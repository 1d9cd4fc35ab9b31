/*
 * Fills the rule creation window from stored rule data, opens help text for each field in a modal
 * dialog, locks or unlocks the default-values row, and checks the rule header and parameter grids
 * for missing or bad entries. PopulateRulesData copies a RuleData into the view model rcfVM, which
 * the fields and grids show, and the two validation methods later read that same view model back.
 * FirstStageValidation and SecondStageValidation share a running item number and a message list:
 * each takes the current number, appends one numbered line per problem, and returns the next
 * number, so the two can be chained into a single report. Several handlers first detach the
 * controls held in imposedControls from gridValues before they change rows or react to scrolling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Color = System.Windows.Media.Color;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using ElteNex.Properties;

namespace ElteNex
{
    /// <summary>
    /// Interaction logic for RuleCreationFramework.xaml
    /// </summary>
    public partial class RuleCreationFramework : Window
    {
        #region "Public Methods/Events"
        /// <summary>
        /// Loads a stored rule into the view model so the window opens on that rule, and returns
        /// with no change when either the rule or the view model is null. The help file path and
        /// the first user image are carried over only when the file exists on disk; otherwise the
        /// path becomes an empty string, so a file that has gone missing shows as unset.
        /// </summary>
        public void PopulateRulesData(RuleData inRuleData)
        {
            if (inRuleData == null || rcfVM == null)
            {
                return;
            }

            rcfVM.SelectedModule = inRuleData.Module;
            rcfVM.SelectedModuleCategory = inRuleData.ModuleCategory;
            rcfVM.SelectedRuleType = inRuleData.RuleType;
            rcfVM.SelectedFeature = inRuleData.Feature;
            rcfVM.SelectedDistFeature = inRuleData.DistFeature;
            rcfVM.SelectedObject1 = inRuleData.Object1;
            rcfVM.SelectedObject2 = inRuleData.Object2;
            rcfVM.RuleName = inRuleData.RuleName;
            rcfVM.RuleDescription = inRuleData.RuleDescription;
            rcfVM.RuleSummary = inRuleData.RuleSummary;
            rcfVM.SelectedCriticality = inRuleData.Criticality;
            rcfVM.ConsiderAlertValue = inRuleData.ConsiderAlertValue;
            rcfVM.AllowEditingInConfigMode = inRuleData.AllowEditingInConfigMode;
            rcfVM.AllowDefault = inRuleData.AllowDefault;
            rcfVM.AllowLabel = inRuleData.UseLabel;
            rcfVM.HighlightFeature = inRuleData.HighlightFeature;
            rcfVM.GroupInstance = inRuleData.GroupInstance;
            rcfVM.HelpFilePath = File.Exists(inRuleData.HelpFilePath) ? inRuleData.HelpFilePath : string.Empty;
            // When UserImages is empty, File.Exists receives an empty string and returns false, so
            // UserImages[0] is never read from an empty list.
            rcfVM.ImageFilePath = File.Exists(inRuleData.UserImages.Count > 0 ? inRuleData.UserImages[0] : string.Empty) ? inRuleData.UserImages[0] : string.Empty;
            rcfVM.ParamMethods = inRuleData.ParamMethodMappingList;
            // ParamMethods is assigned before PopulateParametersData is called, and that call
            // receives the whole rule to fill the parameter data.
            rcfVM.PopulateParametersData(inRuleData);

            //Freez existing values for 'Rib Parameters for Mold Machining'
            if (inRuleData.RuleName == "Rib Parameters for Mold Machining")
                inRuleData.IsFrozeConfig = true;

            // The values grid is re-enabled on every call, so a frozen rule loaded earlier does
            // not leave it locked. It is disabled again only in the configuration stage and only
            // for a rule whose configuration is frozen, which includes the named rule marked just
            // above.
            grdParametersAndConstraintsValues.IsEnabled = true;
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION && inRuleData.IsFrozeConfig)
                grdParametersAndConstraintsValues.IsEnabled = false;
        }

        /// <summary>
        /// Sets the list of group instances and default group instance for the 
        /// nx command + (run/edit/show rule data)
        /// </summary>
        /// <param name="groupInstances">List of group instance names</param>
        /// <param name="defaultGroupInst">Default group instance</param>
        public void InitialiseGroupInstances(List<string> groupInstances, string defaultGroupInst)
        {
            // Assigns the list of group instance names first and then the selected one; nothing
            // here checks that defaultGroupInst is one of the entries in groupInstances.
            rcfVM.GroupInstances = groupInstances;
            rcfVM.GroupInstance = defaultGroupInst;
            
        }

        /// <summary>
        /// Runs only outside the configuration stage. It loads the available constraints once, only
        /// while they are still null, then adds blank rows through AddEmptyParams and sets the
        /// expander states. In the configuration stage the container is left as loaded.
        /// </summary>
        private void gridParamContainer_Loaded(object sender, RoutedEventArgs e)
        {
            if (WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
            {
                if (rcfVM.AvailableConstraints == null)
                    rcfVM.GetAvailableConstraints();

                AddEmptyParams();
                SetExpanderState();
            }
        }

        private void gridFilterParam_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
        }

        /// <summary>
        /// Opens HelpWindow as a modal dialog owned by this window, so input here is blocked until
        /// it closes. The third argument tells the dialog whether the window is in the
        /// configuration stage. Every help button handler below calls this method with a heading
        /// and a resource string.
        /// </summary>
        private void ShowContextualHelp(string helpFor, string helpText)
        {
            HelpWindow helpWindow = new HelpWindow(helpFor, helpText, WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION);
            helpWindow.Owner = this;
            helpWindow.ShowDialog();
        }

        private void btnModulesHelp_Click(object sender, RoutedEventArgs e)
        {
            // Product rules and custom rules are given different help text for the module field.
            if (GUIApp.IsProductRule())
                ShowContextualHelp("Module", Properties.Resources.Help_ProductModule);
            else
                ShowContextualHelp("Module", Properties.Resources.Help_CustomModule);
        }

        private void btnCategoryHelp_Click(object sender, RoutedEventArgs e)
        {
            // As with modules, the category help text depends on whether the current rule is a
            // product rule.
            if (GUIApp.IsProductRule())
                ShowContextualHelp("Category", Properties.Resources.Help_ProductCategory);
            else
                ShowContextualHelp("Category", Properties.Resources.Help_CustomCategory);
        }

        private void btnRuleTypeHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Rule Type", Properties.Resources.Help_RuleType);
        }

        private void btnFeaturesHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Feature", Properties.Resources.Help_Feature);
        }

        private void btnRuleNameHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Rule Name", Properties.Resources.Help_RuleName);
        }

        private void btnRuleDescHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Rule Summary", Properties.Resources.Help_RuleSummary);
        }

        private void btnRuleSummaryHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Rule Description", Properties.Resources.Help_RuleDesc);
        }

        private void btnCriticalityHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Criticality", Properties.Resources.Help_Criticality);
        }

        private void btnHelpFileHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Help File", Properties.Resources.Help_HelpFile);
        }

        private void btnRuleImageHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Rule Image", Properties.Resources.Help_RuleImage);
        }

        private void btnHighlightFeatureHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Highlight Feature", Properties.Resources.Help_HighlightFeature);
        }

        private void btnGroupInstanceHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Group Instance", Properties.Resources.Help_GroupInstance);
        }

        private void btnReferenceImagesHelp_Click(object sender, RoutedEventArgs e)
        {
            // Reference image help is offered only outside the configuration stage. The heading is
            // the header text with its final character dropped, and the values stage gets its own
            // help text instead of the general reference image text.
            if (WorkflowStage != RuleWorkflowStage.DFX_RULE_CONFIGURATION)
            {
                if (rcfVM.CurrentStage == RuleStage.Values)
                    ShowContextualHelp(RefImagesHeader.Text.Substring(0, RefImagesHeader.Text.Length - 1), Properties.Resources.Help_RuleImageLastStage);
                else
                    ShowContextualHelp(RefImagesHeader.Text.Substring(0, RefImagesHeader.Text.Length - 1), Properties.Resources.Help_ReferenceImages);
            }
        }

        private void btnFilterParamHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Filter Parameters", Properties.Resources.Help_FilterParam);
        }

        private void btnConditionParamHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Condition Parameters", Properties.Resources.Help_ConditionParam);
        }

        private void btnValidationParamHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Validation Expression", Properties.Resources.Help_ValidationParam);
        }

        private void btnInfoParamHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Additional Info Parameters", Properties.Resources.Help_InfoParam);
        }

        private void btnAllowConfigEditHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Allow Configuration Edit", Properties.Resources.Help_AllowConfigEdit);
        }

        /// <summary>
        /// The values-stage criticality button shows the same heading and text as the header
        /// criticality button.
        /// </summary>
        private void btnValuesCriticalityHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Criticality", Properties.Resources.Help_Criticality);
        }

        private void btnFeature1Help_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Feature 1", Properties.Resources.Help_Feature1);
        }

        private void btnObject1Help_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Object 1", Properties.Resources.Help_Object1);
        }

        private void btnObject2Help_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Object 2", Properties.Resources.Help_Object2);
        }

        /// <summary>
        /// Unlocks the grid row at index 2 of the selected parameters and constraints grid, the row
        /// that AllowDefault_Unchecked greys out. Overlay controls are removed first, then the row
        /// is enabled, the values grid state is refreshed, and each cell goes back to a white
        /// background and black text with its tooltip switched off. Nothing happens while the grid
        /// is null or the row container has not been generated, since ContainerFromIndex then
        /// returns null.
        /// </summary>
        private void AllowDefault_Checked(object sender, RoutedEventArgs e)
        {
            if (grdSelectedParametersAndConstraints != null)
            {
                DataGridRow row = grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2) as DataGridRow;
                if (row != null)
                {
                    if (imposedControls != null)
                    {
                        imposedControls.ForEach(c => gridValues.Children.Remove(c));
                        imposedControls.Clear();
                    }

                    row.IsEnabled = true;
                    EnableDisableValuesGrid();
                    for (int columnIndex = 0; columnIndex < grdSelectedParametersAndConstraints.Columns.Count; columnIndex++)
                    {
                        // Cells that the helper cannot return are skipped, and the remaining cells
                        // are still restored.
                        DataGridCell cell = Helper.GetCell(grdSelectedParametersAndConstraints, row, columnIndex);
                        if (cell != null)
                        {
                            cell.Background = Brushes.White;
                            cell.Foreground = Brushes.Black;
                            cell.SetValue(ToolTipService.IsEnabledProperty, false);
                            cell.SetValue(ToolTipService.ShowOnDisabledProperty, false);
                            cell.ToolTip = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Greys out and disables the same row at index 2, but only when at least one constraint is
        /// selected; with no constraints the row is left as it is. Each cell gets a light grey
        /// (235, 235, 235) background, dark grey text, and a tooltip telling the user to tick
        /// 'Allow Default' to edit the default values.
        /// </summary>
        private void AllowDefault_Unchecked(object sender, RoutedEventArgs e)
        {
            if (rcfVM.SelectedConstraints != null && rcfVM.SelectedConstraints.Count > 0 && grdSelectedParametersAndConstraints != null)
            {
                DataGridRow row = grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2) as DataGridRow;
                if (row != null)
                {
                    if (imposedControls != null)
                    {
                        imposedControls.ForEach(c => gridValues.Children.Remove(c));
                        imposedControls.Clear();
                    }

                    row.IsEnabled = false;
                    EnableDisableValuesGrid();
                    for (int columnIndex = 0; columnIndex < grdSelectedParametersAndConstraints.Columns.Count; columnIndex++)
                    {
                        DataGridCell cell = Helper.GetCell(grdSelectedParametersAndConstraints, row, columnIndex);
                        if (cell != null)
                        {
                            cell.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(235, 235, 235));
                            cell.Foreground = Brushes.DarkGray;
                            // ShowOnDisabled is set because WPF does not show tooltips on disabled
                            // elements by default, and this row is disabled two lines above.
                            cell.SetValue(ToolTipService.IsEnabledProperty, true);
                            cell.SetValue(ToolTipService.ShowOnDisabledProperty, true);
                            cell.ToolTip = "Please select 'Allow Default' to edit default values.";
                        }
                    }
                }
            }
        }

        private void btnAllowDefaultHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Allow Default", Properties.Resources.Help_AllowDefault);
        }

        private void btnOtherInfoHelp_Click(object sender, RoutedEventArgs e)
        {
            ShowContextualHelp("Other Information", Properties.Resources.Help_OtherInfo);
        }

        /// <summary>
        /// Each scroll of this viewer detaches every overlay control from gridValues and empties
        /// the list, so a later removal does not act on the same controls again.
        /// </summary>
        private void sv2_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            imposedControls.ForEach(c => gridValues.Children.Remove(c));
            imposedControls.Clear();
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Checks the filter, validation, condition and additional info grids and returns the
        /// number for the next message. Each message is a newline, then the number followed by '.
        /// ' padded on the left to 8 characters, then the text; for count 3 that prefix is four
        /// spaces and '3.  ', while for count 12 it is three spaces and '12.  '.
        /// </summary>
        private int SecondStageValidation(int count, List<string> emptyFields)
        {
            // RemoveEmptyParametersRow runs before any check. AddEmptyParams runs at the end only
            // if a problem was found, so when validation passes the grids are left as they are
            // after this removal.
            rcfVM.RemoveEmptyParametersRow();
            // The starting list size and number are kept so that the end of the method can tell
            // whether any message was added.
            int validationCount = emptyFields.Count;
            int inValidationCount = count;

            if (rcfVM.Parameters.Count == 0)
            {
                // Having no validation parameter rows at all is reported once here, and the
                // per-row loop below then has nothing to check.
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameters (at least one)"); count++;
            }

            int dupParam = 0;
            // Filter rows are numbered from 1 through dupParam, and a missing expression, operator
            // or value each add their own message, so one empty row can produce three messages.
            foreach (DFXFilterParameter fp in rcfVM.FilterParameters)
            {
                dupParam++;
                if (string.IsNullOrEmpty(fp.ParamExpression))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Expression for Filter Parameter in row " + dupParam.ToString());
                    count++;
                }

                if (string.IsNullOrEmpty(fp.ParamOperator))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Operator Expression for Filter Parameter in row " + dupParam.ToString());
                    count++;
                }

                if (string.IsNullOrEmpty(fp.ParamValue))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Value for Filter Parameter in row " + dupParam.ToString());
                    count++;
                }
            }
            dupParam = 0;

            int validationCountForParams = 0;
            bool tempRefVariableISREOL = false;
            long tempVariableType = 0; long tempModScope = 0;
            List<string> unSelectedParams = new List<string>();
            // Each validation parameter row is checked for a name, invalid characters in that
            // name, an expression, a recognised expression type and an operator. Rows with
            // Validate ticked are counted, and the names of the unticked rows are collected for
            // the message built below.
            foreach (DFXParameterExpression param in rcfVM.Parameters)
            {
                dupParam++;
                if (string.IsNullOrEmpty(param.ParamName))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Name for Parameter in row " + dupParam.ToString());
                    count++;
                }
                // A null name has already been reported by the empty check above, so it is skipped
                // here.
                if (param.ParamName != null && param.ParamName.IndexOfAny(DataUtilities.GetInvalidCharsForDescription()) >= 0)
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Name (remove invalid characters) for Parameter in row " + dupParam.ToString());
                    count++;
                }

                if (string.IsNullOrEmpty(param.ParamExpression))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Expression for Parameter in row " + dupParam.ToString());
                    count++;
                }
                else
                {
                    // Parses the expression and returns its type, scope and a flag through ref
                    // arguments; the same three variables are reused for every row, and only the
                    // type is examined. A type equal to ParamTypeNone is reported as an invalid
                    // expression.
                    GUIApp.GetExpressionValueAndParamType(param.ParamExpression, ref tempVariableType, ref tempModScope, ref tempRefVariableISREOL);
                    if (tempVariableType == (long)eParamExpress.ParamTypeNone) //No param-type/Expression
                    {
                        emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Valid Parameter Expression for Parameter in row " + dupParam.ToString());
                        count++;
                    }
                }
                if (string.IsNullOrEmpty(param.ParamOperator))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Operator for Parameter in row " + dupParam.ToString());
                    count++;
                }

                if (param.Validate)
                    validationCountForParams++;
                else
                    unSelectedParams.Add(param.ParamName);
            }

            // Raised only when at least one parameter row exists and none of them is ticked for
            // validation. A single unticked name gives a 'Please select' message, while several
            // names are joined into one list.
            if (validationCountForParams == 0 && dupParam > 0)
            {
                if (unSelectedParams.Count == 1)
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Please select " + unSelectedParams[0] + " parameter to validate");
                    count++;
                }
                else
                {
                    string tempMessage = "";
                    // Builds a list such as 'A, B and C'. Entries before the last two get ', '
                    // appended, the second-to-last is added as it is, and the last is prefixed
                    // with ' and '. For A, B, C the steps are i=0 giving 'A, ', i=1 giving 'A, B',
                    // and i=2 giving 'A, B and C'.
                    for (int i = 0; i < unSelectedParams.Count; i++)
                    {
                        if (i < unSelectedParams.Count() - 2)
                            tempMessage = tempMessage + unSelectedParams[i] + ", ";
                        else if (i < unSelectedParams.Count() - 1)
                            tempMessage = tempMessage + unSelectedParams[i];
                        else
                            tempMessage = tempMessage + " and " + unSelectedParams[i];
                    }
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "At least one parameter selected to validate from " + tempMessage + " Parameters");
                    count++;
                }
            }

            //Condition Parameters (Constraint Parameters)
            dupParam = 0;
            validationCountForParams = 0;
            // Condition rows get the same checks as parameter names, meaning a name, no invalid
            // characters, an expression and a selected operator, and each failure is numbered with
            // its row.
            foreach (DFXConstraintData param in rcfVM.SelectedConstraints)
            {
                dupParam++;
                if (string.IsNullOrEmpty(param.ConstraintName))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Condition Name for Condition in row " + dupParam.ToString()); count++;
                }

                if (param.ConstraintName != null && param.ConstraintName.IndexOfAny(DataUtilities.GetInvalidCharsForDescription()) >= 0)
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Name (remove invalid characters) for Condition in row " + dupParam.ToString()); count++;
                }

                if (string.IsNullOrEmpty(param.ConstraintExpression))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Expression for Condition in row " + dupParam.ToString());
                    count++;
                }
                if (string.IsNullOrEmpty(param.ConstraintSelectedOpearator))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Operator for Condition in row " + dupParam.ToString());
                    count++;
                }
            }

            //Additional Info Parameters
            dupParam = 0;
            // Additional info rows need only a name and an expression; they get no operator or
            // character checks.
            foreach (DFXAdditionalInfoParam param in rcfVM.AdditionalInfoParameters)
            {
                dupParam++;
                if (string.IsNullOrEmpty(param.ParamName))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Name for Additional Info Parameter in row " + dupParam.ToString());
                    count++;
                }

                if (string.IsNullOrEmpty(param.ParamExpression))
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Parameter Expression for Additional Info Parameter in row " + dupParam.ToString());
                    count++;
                }
            }

            // The duplicate checks group names after trimming, with null treated as empty, and
            // ignore blank keys because missing names were already reported above. So ' Width' and
            // 'Width' count as duplicates, while two blank names do not.
            if (rcfVM.Parameters.GroupBy(p => (p.ParamName ?? string.Empty).Trim()).Any(n => n.Count() > 1 && !string.IsNullOrWhiteSpace(n.Key)))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Remove duplicate parameter names"); count++;
            }

            if (rcfVM.SelectedConstraints.GroupBy(p => (p.ConstraintName ?? string.Empty).Trim()).Any(n => n.Count() > 1 && !string.IsNullOrWhiteSpace(n.Key)))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Remove duplicate constraint names"); count++;
            }

            // Filter parameters are compared by their expression rather than by a name.
            if (rcfVM.FilterParameters.GroupBy(p => (p.ParamExpression ?? string.Empty).Trim()).Any(n => n.Count() > 1 && !string.IsNullOrWhiteSpace(n.Key)))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Remove duplicate filter parameters"); count++;
            }

            if (rcfVM.AdditionalInfoParameters.GroupBy(p => (p.ParamName ?? string.Empty).Trim()).Any(n => n.Count() > 1 && !string.IsNullOrWhiteSpace(n.Key)))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Remove duplicate additional info parameters"); count++;
            }

            // A validation parameter name may not also be used as a condition name. This
            // comparison is exact and does not trim, unlike the duplicate checks above.
            if ((rcfVM.Parameters.Any(p => rcfVM.SelectedConstraints.Any(c => p.ParamName == c.ConstraintName))))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Unique Param Name across Condition Parameters and Validation Expressions"); count++;
            }

            // If either the list or the counter changed, at least one problem was found in this
            // method.
            if (validationCount != emptyFields.Count || inValidationCount != count)
            {
                AddEmptyParams();
            }

            // The caller can pass this value on as the starting number for further checks, so the
            // numbering continues.
            return count;
        }

        /// <summary>
        /// Checks the rule header, meaning its name, its two text fields and the optional help and
        /// image files. It uses the same numbering, message format and return value as
        /// SecondStageValidation.
        /// </summary>
        private int FirstStageValidation(int count, List<string> emptyFields)
        {
            // Whitespace-only names are reported as well as empty ones, since IsNullOrWhiteSpace
            // also covers the empty case.
            if (string.IsNullOrEmpty(rcfVM.RuleName) || string.IsNullOrWhiteSpace(rcfVM.RuleName))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Name"); count++;
            }

            // A name containing characters that are not allowed in file names is reported. Only
            // when the name is free of them, and only during rule creation, is it checked against
            // existing rules, so in other workflow stages a name that matches an existing rule is
            // accepted.
            if (rcfVM.RuleName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Name (remove invalid characters)"); count++;
            }
            else if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION && GUIApp.IsRuleExist(rcfVM.RuleName)) //added for checking duplicate rule
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Different Rule Name (rule already exists)"); count++;
            }

            if (string.IsNullOrEmpty(rcfVM.RuleDescription) || string.IsNullOrWhiteSpace(rcfVM.RuleDescription))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Summary"); count++;
            }
            // Both rule text fields are also checked against the description character set from
            // DataUtilities, the same set used for parameter and condition names.
            if (rcfVM.RuleDescription.IndexOfAny(DataUtilities.GetInvalidCharsForDescription()) >= 0)
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Summary (remove invalid characters)"); count++;
            }
            if (string.IsNullOrEmpty(rcfVM.RuleSummary) || string.IsNullOrWhiteSpace(rcfVM.RuleSummary))
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Description"); count++;
            }
            if (rcfVM.RuleSummary.IndexOfAny(DataUtilities.GetInvalidCharsForDescription()) >= 0)
            {
                emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Description (remove invalid characters)"); count++;
            }

            // File paths are checked only before the values stage. An empty path or the
            // placeholder text counts as no file; any other path must exist and have a .htm or
            // .html extension for help, or .bmp, .jpg, .jpeg or .png for the image, compared in
            // lower case.
            if (rcfVM.CurrentStage != RuleStage.Values)
            {
                // This placeholder is the same text that HelpFilePath_LostKeyboardFocus puts back
                // into an empty box.
                if (!string.IsNullOrWhiteSpace(rcfVM.HelpFilePath) && rcfVM.HelpFilePath != "Rule help html path...")
                {
                    if (!File.Exists(rcfVM.HelpFilePath) || (Path.GetExtension(rcfVM.HelpFilePath).ToLower() != ".htm" && Path.GetExtension(rcfVM.HelpFilePath).ToLower() != ".html"))
                    {
                        emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Help file (valid HTML help file)"); count++;
                    }
                }
                if (!string.IsNullOrWhiteSpace(rcfVM.ImageFilePath) && rcfVM.ImageFilePath != "Rule image path...")
                {
                    if (!File.Exists(rcfVM.ImageFilePath) || (Path.GetExtension(rcfVM.ImageFilePath).ToLower() != ".bmp" && Path.GetExtension(rcfVM.ImageFilePath).ToLower() != ".jpg" && Path.GetExtension(rcfVM.ImageFilePath).ToLower() != ".png" && Path.GetExtension(rcfVM.ImageFilePath).ToLower() != ".jpeg"))
                    {
                        emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Rule Image file (valid BMP, JPG, JPEG or PNG file)"); count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Deletes the selected rowws from the Values grid
        /// </summary>
        private void DeleteSelectedRows()
        {
            // Overlay controls are cleared and currentCell is reset before any rows go. Deleting
            // more than one row asks for confirmation first, while a single selected row is
            // deleted without asking.
            imposedControls.ForEach(c => gridValues.Children.Remove(c));
            imposedControls.Clear();
            currentCell = null;

            bool confirmDelete = true;
            if (grdParametersAndConstraintsValues.SelectedItems.Count > 1)
            {
                confirmDelete = MessageBox.Show("Are you sure you want to delete the selected rows?", this.Title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
            }

            if (confirmDelete)
            {
                // Deleting a row takes it out of the DataView that the grid shows, so it leaves
                // SelectedItems and the loop moves on to the next selected row until none remain.
                while (grdParametersAndConstraintsValues.SelectedItems.Count >= 1)
                {
                    DataRowView datarowView = (DataRowView)grdParametersAndConstraintsValues.SelectedItem;
                    datarowView.Row.Delete();
                }

                // AddEmptyRow runs after the deletions, and only when the user confirmed or a
                // single row was deleted.
                rcfVM.AddEmptyRow();
            }
        }

        private void DeleteValuesRow(object sender, RoutedEventArgs e)
        {
            DeleteSelectedRows();
        }

        private void DeleteFilterParametersRow(object sender, RoutedEventArgs e)
        {
            // A SelectedIndex of -1 means nothing is selected, so nothing is removed, but
            // AddEmptyFilterParametersRow(false) still runs.
            if (gridFilterParam.SelectedIndex >= 0)
                rcfVM.FilterParameters.RemoveAt(gridFilterParam.SelectedIndex);

            AddEmptyFilterParametersRow(false);
        }
        
        private void DeleteConstraintsRow(object sender, RoutedEventArgs e)
        {
            // Removes the selected condition by its grid index, then calls
            // AddEmptyConditionParamRow(false) whether or not a row was removed.
            if (grdSelectedConstraints.SelectedIndex >= 0)
                rcfVM.SelectedConstraints.RemoveAt(grdSelectedConstraints.SelectedIndex);

            AddEmptyConditionParamRow(false);
        }

        private void DeleteParametersRow(object sender, RoutedEventArgs e)
        {
            // Same pattern for validation parameters: the removal happens only when a row is
            // selected, and AddEmptyParametersRow(false) runs every time.
            if (grdParameters.SelectedIndex >= 0)
                rcfVM.Parameters.RemoveAt(grdParameters.SelectedIndex);

            AddEmptyParametersRow(false);
        }

        private void DeleteAdditionalInfoRow(object sender, RoutedEventArgs e)
        {
            // Same pattern for additional info rows, followed by AddEmptyAdditionalInfoRow(false).
            if (gridAdditionalInfoParam.SelectedIndex >= 0)
                rcfVM.AdditionalInfoParameters.RemoveAt(gridAdditionalInfoParam.SelectedIndex);
            AddEmptyAdditionalInfoRow(false);
        }

        /// <summary>
        /// Keeps the header viewer aligned horizontally with the values viewer by copying its
        /// horizontal offset on every scroll.
        /// </summary>
        private void ValuesSV_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            HeaderSV.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// Matches the header viewer's vertical scrollbar to the values viewer's actual one. A
        /// disabled bar takes no space, so both viewers leave the same room beside their content.
        /// </summary>
        private void ValuesSV_LayoutUpdated(object sender, EventArgs e)
        {
            if (ValuesSV.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                HeaderSV.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            else
                HeaderSV.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
        }

        /// <summary>
        /// Clears the placeholder text when the box gets keyboard focus; the text is trimmed before
        /// it is compared, and any other content is left untouched.
        /// </summary>
        private void HelpFilePath_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var txtBox = sender as TextBox;
            if (txtBox != null && txtBox.Text.Trim() == "Rule help html path...")
                txtBox.Text = string.Empty;
        }

        /// <summary>
        /// Puts the placeholder back when the box loses focus while empty or holding only
        /// whitespace. FirstStageValidation treats that placeholder as no help file.
        /// </summary>
        private void HelpFilePath_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var txtBox = sender as TextBox;
            if (txtBox != null && string.IsNullOrWhiteSpace(txtBox.Text))
                txtBox.Text = "Rule help html path...";
        }

        /// <summary>
        /// Same placeholder handling as the help file box, using the image path placeholder.
        /// </summary>
        private void RuleImagePath_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var txtBox = sender as TextBox;
            if (txtBox != null && txtBox.Text.Trim() == "Rule image path...")
                txtBox.Text = string.Empty;
        }

        /// <summary>
        /// Restores the image placeholder, which FirstStageValidation also treats as no image file.
        /// </summary>
        private void RuleImagePath_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var txtBox = sender as TextBox;
            if (txtBox != null && string.IsNullOrWhiteSpace(txtBox.Text))
                txtBox.Text = "Rule image path...";
        }
        #endregion
    }
}
