/*
 * Validates the rule data being built in the rule creation window before it is accepted. Each
 * method takes the running error count and returns it raised by whatever it finds, so results from
 * several checks add up. CheckRangeContinuity and ValuesRowDataValidation colour the offending
 * cells of the parameter grids with errorCellColor and attach text from
 * ConstructValidationErrorMessage to the cell's Tag or ToolTip. AlertValuesValidation and
 * ThirdStageValidation add numbered lines to the emptyFields list instead. Rows of
 * ruleData.RuleParameters map to grid rows by position, with index 0 held apart as the default
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridRow = System.Windows.Controls.DataGridRow;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Label = System.Windows.Controls.Label;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using TextBox = System.Windows.Controls.TextBox;

namespace ElteNex
{
    /// <summary>
    /// Interaction logic for RuleCreationFramework.xaml
    /// </summary>
    public partial class RuleCreationFramework : System.Windows.Window
    {
        #region VALIDATION
        /// <summary>
        /// Checks that consecutive range constraints join end to start: the right side of a
        /// parameter's range must equal the left side of the next parameter's range in the same
        /// column. Every break colours the earlier row's cell and adds one to count. The returned
        /// value includes the count passed in.
        /// </summary>
        private int CheckRangeContinuity(int count,List<string> emptyFields, ref RuleData ruleData)
        { 
            //In second row onwards for check range validation, we need to ensure that value for the second range for 
            //value for the values are continuous 
            // Common operator is a 'Range' operator - i.e.
            // in the form of 1: 2 or 1 - 2
            //Lets start with the second row from the top 
            for (int i = 2; i < ruleData.RuleParameters.Count; i++)
            {
                // i starts at 2, so parameter 1 is the first "previous" row and parameter 0 is
                // never compared. Parameter i is shown at row i - 1 of
                // grdParametersAndConstraintsValues.
                DFXRuleParameter currentParam = ruleData.RuleParameters[i];
                DFXRuleParameter previousParam = ruleData.RuleParameters[i - 1];
                // Constraints are paired by column index, so the previous parameter is expected to
                // have at least as many constraints as the current one.
                for (int idx = 0; idx < currentParam.Constraints.Count; idx++)
                {
                    DFXParameterConstraint currentConstraint = currentParam.Constraints[idx];
                    DFXParameterConstraint previousConstraint = previousParam.Constraints[idx];
                    // Only constraints using the shared range operator are checked; other
                    // operators in the same row are passed over.
                    if (currentConstraint.SelectedOperator == (int)OperatorType.DFX_CHECK_RANGE &&
                        currentConstraint.UseCommonOperator)
                    {
                        // Both values are read as "left:right" and trimmed. For previous "1:5" and
                        // current "5:10", dPrevRight is 5 and dCurrentLeft is 5, so nothing is
                        // flagged. A current value of "6:10" breaks continuity.
                        string prevRight = previousConstraint.SelectedValue.Split(':')[1].Trim();
                        double dPrevRight = Convert.ToDouble(prevRight);
                        double dCurrentLeft = Convert.ToDouble(currentConstraint.SelectedValue.Split(':')[0].Trim());
                        
                        //Range values are continuous for this range count
                        if (currentParam.Constraints.Count == 2)  //if there are two ranges then ther must be continuity 
                        {                                               //between them 
                            // When a row has two range columns, the first column is flagged only
                            // if the ends differ and IsValueEqual also reports the two whole
                            // values as unequal.
                            if (idx == 0 &&
                                dPrevRight != dCurrentLeft && !IsValueEqual(previousConstraint.SelectedValue, currentConstraint.SelectedValue, (ValueType)previousConstraint.ConstraintValueType, (OperatorType)currentConstraint.SelectedOperator))
                            {
                                
                                // The cell is looked up in the row of the previous parameter (i -
                                // 1 maps to grid row i - 2 + 1), which is the row whose right end
                                // must be matched.
                                DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(i - 1), idx);
                                dc.Background = errorCellColor;
                                // prevRight goes into the message, so the user is told which left
                                // value the range must start with, for example "For continuous
                                // range, please enter 5 : positive value".
                                dc.Tag = ConstructValidationErrorMessage((ValueType)currentConstraint.ConstraintValueType, (ParamType)currentConstraint.ParamType, DFXValidationError.DFM_RANGE_NOT_CONTINUOUS, prevRight, currentConstraint.MinAllowedValue, currentConstraint.MaxAllowedValue);
                                count++;
                            }
                            else if (idx == 1 && dCurrentLeft != dPrevRight)
                            {
                                //check whether the parameters are selected as sag and patrn
                                // if the first operator is lesser then the second operator has to be greater
                                //if the first one is patrn, second should be sag - then no need to check range visavie 
                                if (IsValueEqual(previousParam.Constraints[idx - 1].SelectedValue, currentParam.Constraints[idx - 1].SelectedValue, (ValueType)previousParam.Constraints[idx - 1].ConstraintValueType, 
                                    (OperatorType)previousParam.Constraints[idx - 1].SelectedOperator))
                                {
                                    // Reached only for the second column when its left value
                                    // differs from the previous right value. It is flagged only
                                    // when the first-column values of the two rows are equal per
                                    // IsValueEqual. If the first column differs, the two rows are
                                    // treated as separate ranges and the gap is allowed.
                                    DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(i - 1), idx);
                                    dc.Background = errorCellColor;
                                    dc.Tag = ConstructValidationErrorMessage((ValueType)currentConstraint.ConstraintValueType, (ParamType)currentConstraint.ParamType, DFXValidationError.DFM_RANGE_NOT_CONTINUOUS, prevRight, currentConstraint.MinAllowedValue, currentConstraint.MaxAllowedValue);
                                    count++;
                                }
                            }
                        }
                        else if (dPrevRight != dCurrentLeft)
                        {
                            // With one range column, or more than two, every gap between
                            // consecutive rows is flagged without further conditions.
                            DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(i - 1), idx);
                            dc.Background = errorCellColor;
                            dc.Tag = ConstructValidationErrorMessage((ValueType)currentConstraint.ConstraintValueType, (ParamType)currentConstraint.ParamType, DFXValidationError.DFM_RANGE_NOT_CONTINUOUS, prevRight, currentConstraint.MinAllowedValue, currentConstraint.MaxAllowedValue);
                            count++;
                        }

                    }
                }
            }

            // The threshold applies to the combined count, including what the caller passed in, so
            // a single new error on a zero count shows no message box.
            if (count > 1)
                System.Windows.MessageBox.Show("Please correct the invalid data in highlighted cells.\nIndividual errors will be shown once you click the highlighted cell.", this.rcfVM.RuleName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            // The caller gets the raised count. Per-cell text stays in each cell's Tag until the
            // user clicks it.
            return count;
        }

        /// <summary>
        /// Validates every constraint and expression value of every parameter row. Each bad cell is
        /// coloured, and its message goes to the ToolTip in import mode or to the Tag otherwise. In
        /// normal mode all errors found here count as one in the returned value and a single
        /// message box is shown. In import mode every error is counted and no box appears.
        /// </summary>
        private int ValuesRowDataValidation(int count, List<string> emptyFields, ref RuleData ruleData,
            bool isImportValidation = false)
        {
            // Keeps the incoming count so the method can tell afterwards whether it found
            // anything, and can collapse its own errors to one.
            int errorCount = count;
            // p is the 1-based number of the parameter being checked. p - 1 is its zero-based
            // index and drives which grid and row are used.
            int p = 0;
            // c is the column index within a row. It resets per parameter and keeps counting
            // through constraints and then expressions, so expression columns follow the
            // constraint columns.
            int c = -1;
            DFXValidationError error = DFXValidationError.DFM_NO_ERROR;
            foreach (DFXRuleParameter parameter in ruleData.RuleParameters)
            {
                p++;
                c = -1;
                foreach (DFXParameterConstraint constraint in parameter.Constraints)
                {
                    c++;
                    // Constraints with the IN operator take free values and are skipped entirely,
                    // though c has already advanced for them.
                    if (constraint.SelectedOperator == (int)OperatorType.DFX_IN)
                        continue;

                    //For import validations, all the fields must have values from the dropdowns(selectable fields)
                    //Only In operator has open filed values. Validate them separately.
                    if (isImportValidation && constraint.Values != null && constraint.Values.Count != 0)
                    {
                        // In import mode a constraint that has a dropdown list must hold one of
                        // its entries. This check counts separately from the type check below, so
                        // one cell can add two to count.
                        bool needValidation = false;
                        if (constraint.ConstraintValueType == (int)ValueType.DFM_BOOL)
                        {
                            // Boolean constraints accept only "True" or "False" in any letter
                            // case, whatever the dropdown list contains.
                            if (!constraint.SelectedValue.Equals("True", StringComparison.OrdinalIgnoreCase) && !constraint.SelectedValue.Equals("False", StringComparison.OrdinalIgnoreCase))
                            {
                                needValidation = true;
                            }
                        }
                        else
                        {
                            // The lookup ignores case, so "HIGH" matches a list entry "High".
                            if (!constraint.Values.Contains(constraint.SelectedValue.ToLower(), StringComparer.OrdinalIgnoreCase))
                            {
                                needValidation = true;
                            }
                        }
                        if (needValidation)
                        {
                            count++;
                            // In import mode parameter index p - 1 maps straight to grid row p -
                            // 1, unlike normal mode, which uses p - 2. The null check covers cells
                            // whose row container has not been generated.
                            var cell = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 1), c);
                            //This check will be required once in a while
                            if (cell != null)
                            {
                                // Enabling the ToolTip service makes the message show on hover
                                // without the click handling that reads Tag.
                                cell.Background = errorCellColor;
                                cell.SetValue(ToolTipService.IsEnabledProperty, true);
                                cell.ToolTip = "Please select the appropriate value from the dropdown menu";
                            }
                        }
                    }

                    // Type, range and format check for the constraint value. The two false
                    // arguments mean no display value and no allowed config parameters apply to
                    // plain constraints.
                    error = rcfVM.IsValidInputData((ValueType)constraint.ConstraintValueType,
                        (ParamType)constraint.ParamType, (OperatorType)constraint.SelectedOperator,
                        constraint.SelectedValue, constraint.MinAllowedValue, constraint.MaxAllowedValue, false, false);
                    if (error != DFXValidationError.DFM_NO_ERROR)
                    {
                        count++;
                        if (isImportValidation)
                        {
                            // Import mode writes the message to the ToolTip. Normal mode below
                            // writes it to Tag for display when the cell is clicked.
                            DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 1), c);
                            if (dc != null)
                            {
                                dc.Background = errorCellColor;
                                dc.SetValue(ToolTipService.IsEnabledProperty, true);
                                dc.ToolTip = ConstructValidationErrorMessage((ValueType)constraint.ConstraintValueType, (ParamType)constraint.ParamType, error, "", constraint.MinAllowedValue, constraint.MaxAllowedValue);
                            }
                        }
                        else
                        {
                            // Parameter 1 (index 0) is the default row, shown as row 2 of
                            // grdSelectedParametersAndConstraints rather than in the values grid.
                            // This cell is not null-checked.
                            if (p == 1)
                            {
                                DataGridCell dc = Helper.GetCell(this.grdSelectedParametersAndConstraints, (DataGridRow)this.grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = ConstructValidationErrorMessage((ValueType)constraint.ConstraintValueType, (ParamType)constraint.ParamType, error, "", constraint.MinAllowedValue, constraint.MaxAllowedValue);
                            }
                            else
                            {
                                // Parameters from p == 2 on appear in
                                // grdParametersAndConstraintsValues at row p - 2. For example, the
                                // third parameter is grid row 1.
                                DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = ConstructValidationErrorMessage((ValueType)constraint.ConstraintValueType, (ParamType)constraint.ParamType, error, "", constraint.MinAllowedValue, constraint.MaxAllowedValue);
                            }
                        }
                    }

                }
                // Expressions are checked after constraints in the same row, and c continues from
                // the last constraint column.
                foreach (DFXParameterExpression exp in parameter.Expressions)
                {
                    c++;
                    // Expressions with the IN operator are skipped, as constraints are, after c
                    // has been advanced.
                    if (DataUtilities.GetOperator(exp.ParamOperator) == (int)OperatorType.DFX_IN)
                        continue;


                    SortedList<string, string> expVariables = new SortedList<string, string>();
                    // The recommended value is split on arithmetic operators and parentheses so
                    // that each operand can be checked on its own.
                    char[] expChars = new char[] { '+', '-', '/', '*', '(', ')' };
                    List<string> expVals = new List<string>();
                    // Tokens are only produced when the expression has allowed config parameters
                    // and the view model has constraints available. Otherwise expVals stays empty
                    // and validExp stays true.
                    if (exp.AllowedConfigParams.Count > 0 && this.rcfVM.AvailableConstraints != null)
                        expVals = exp.RecommendedValue.ToLower().Split(expChars).ToList<string>();

                    bool validExp = true;
                    foreach (string expr in expVals)
                    {
                        if (!string.IsNullOrEmpty(expr))
                        {
                            //non user defined values
                            double val = 0;
                            // Numeric operands are always accepted. For "speed*2" the token "2"
                            // passes here and "speed" is checked against the allowed names next.
                            if (double.TryParse(expr, out val))
                                continue;
                            // A non-numeric token must match an allowed config parameter name
                            // exactly after lowercasing; only the token is trimmed. One unmatched
                            // token makes the whole expression invalid.
                            if (!exp.AllowedConfigParams.Any(acp => (expr.Trim().Equals(acp.ToLower()))))
                                validExp = false;
                        }
                    }

                    // An expression with an unknown operand is reported with a fixed message
                    // pointing the user to the Expression Settings dialog. It then skips the
                    // remaining checks.
                    if (exp.AllowedConfigParams.Count > 0 && this.rcfVM.AvailableConstraints != null
                        && !validExp)
                    {
                        count++;
                        if (isImportValidation)
                        {
                            DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 1), c);
                            if (dc != null)
                            {
                                dc.Background = errorCellColor;
                                dc.SetValue(ToolTipService.IsEnabledProperty, true);
                                dc.ToolTip = "Please select valid parameter from Expression Settings dialog by double clicking on the cell.";
                            }
                        }
                        else
                        {
                            if (p == 1)
                            {
                                DataGridCell dc = Helper.GetCell(this.grdSelectedParametersAndConstraints, (DataGridRow)this.grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = "Please select valid parameter from Expression Settings dialog by double clicking on the cell.";
                            }
                            else
                            {
                                DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = "Please select valid parameter from Expression Settings dialog by double clicking on the cell.";
                            }
                        }
                        // Skipping here means an expression with bad operands never reaches the
                        // type and alert value checks, so it adds exactly one to count.
                        continue;
                    }


                    //checked whether it is user defined or not
                    //if it is user defined, then the type of the parameter will be same
                    bool isString = false;
                    // Filled in by GetExpressionValueAndParamType. When that call returns false,
                    // the expression is left unchecked.
                    long valType = 0;
                    long paramType = 0;
                    // isString is written by the call but not read afterwards in this method.
                    if (!GUIApp.GetExpressionValueAndParamType(exp.ParamExpression, ref valType, ref paramType, ref isString))
                        continue;

                    // Fetches the constraint details of the expression's parameter, including any
                    // dropdown list, which is used for the import check below.
                    DFXParameterConstraint constr = rcfVM.GetSingleParamExpressionDetails(exp.ParamExpression.Trim(), null);

                    // Validate the Expression type field values for the changes made by the user in expression dropdown list
                    if (isImportValidation && constr.Values != null && constr.Values.Count != 0)
                    {
                        // Same dropdown rule as for constraints, applied to the recommended value,
                        // with the type taken from valType rather than from the expression.
                        bool needValidation = false;
                        if (valType == (long)ValueType.DFM_BOOL)
                        {
                            if (!exp.RecommendedValue.Equals("True", StringComparison.OrdinalIgnoreCase) && !exp.RecommendedValue.Equals("False", StringComparison.OrdinalIgnoreCase))
                            {
                                needValidation = true;
                            }
                        }
                        else
                        {
                            if (!constr.Values.Contains(exp.RecommendedValue.ToLower(), StringComparer.OrdinalIgnoreCase))
                            {
                                needValidation = true;
                            }
                        }
                        if (needValidation)
                        {
                            count++;
                            var cell = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 1), c);
                            //This check will be required once in a while
                            if (cell != null)
                            {
                                cell.Background = errorCellColor;
                                cell.SetValue(ToolTipService.IsEnabledProperty, true);
                                cell.ToolTip = "Please select the appropriate value from the dropdown menu";
                            }
                        }
                    }
                    // Whether a display value exists changes how IsValidInputData judges the
                    // value. The same flag is used for the recommended and the alert check.
                    var displayValAvailble = rcfVM.IsDisplayValueAvailable(exp.ParamExpression);
                    // Validates the recommended value against the expression's type, operator and
                    // allowed range. Having allowed config parameters is passed along so that
                    // expression text is judged accordingly.
                    error = rcfVM.IsValidInputData((ValueType)valType,
                            (ParamType)paramType, (OperatorType)DataUtilities.GetOperator(exp.ParamOperator),
                            exp.RecommendedValue, exp.MinAllowedValue, exp.MaxAllowedValue, displayValAvailble, exp.AllowedConfigParams.Count > 0);

                    if (error != DFXValidationError.DFM_NO_ERROR)
                    {
                        count++;
                        if (isImportValidation)
                        {
                            DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 1), c);
                            if (dc != null)
                            {
                                dc.Background = errorCellColor;
                                dc.SetValue(ToolTipService.IsEnabledProperty, true);
                                dc.ToolTip = ConstructValidationErrorMessage((ValueType)valType, (ParamType)paramType,
                                    error, "", exp.MinAllowedValue, exp.MaxAllowedValue);
                            }
                        }
                        else
                        {
                            if (p == 1)
                            {
                                DataGridCell dc = Helper.GetCell(this.grdSelectedParametersAndConstraints, (DataGridRow)this.grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = ConstructValidationErrorMessage((ValueType)valType, (ParamType)paramType,
                                    error, "", exp.MinAllowedValue, exp.MaxAllowedValue);
                            }
                            else
                            {
                                DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = ConstructValidationErrorMessage((ValueType)valType, (ParamType)paramType,
                                    error, "", exp.MinAllowedValue, exp.MaxAllowedValue);
                            }
                        }
                    }
                    
                    // The alert value is checked with the same rules and marks the same cell. If
                    // both values fail, the alert message replaces the recommended one, while
                    // count rises twice.
                    error = rcfVM.IsValidInputData((ValueType)valType,
                           (ParamType)paramType, (OperatorType)DataUtilities.GetOperator(exp.ParamOperator),
                           exp.AlertValue, exp.MinAllowedValue, exp.MaxAllowedValue, displayValAvailble, exp.AllowedConfigParams.Count > 0);

                    if (error != DFXValidationError.DFM_NO_ERROR)
                    {
                        count++;
                        if (isImportValidation)
                        {
                            DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 1), c);
                            if (dc != null)
                            {
                                dc.Background = errorCellColor;
                                dc.SetValue(ToolTipService.IsEnabledProperty, true);
                                dc.ToolTip = ConstructValidationErrorMessage((ValueType)valType, (ParamType)paramType,
                                    error, "", exp.MinAllowedValue, exp.MaxAllowedValue);
                            }
                        }
                        else
                        {
                            if (p == 1)
                            {
                                DataGridCell dc = Helper.GetCell(this.grdSelectedParametersAndConstraints, (DataGridRow)this.grdSelectedParametersAndConstraints.ItemContainerGenerator.ContainerFromIndex(2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = ConstructValidationErrorMessage((ValueType)valType, (ParamType)paramType,
                                    error, "", exp.MinAllowedValue, exp.MaxAllowedValue);
                            }
                            else
                            {
                                DataGridCell dc = Helper.GetCell(this.grdParametersAndConstraintsValues, (DataGridRow)this.grdParametersAndConstraintsValues.ItemContainerGenerator.ContainerFromIndex(p - 2), c);
                                dc.Background = errorCellColor;
                                dc.Tag = ConstructValidationErrorMessage((ValueType)valType, (ParamType)paramType,
                                    error, "", exp.MinAllowedValue, exp.MaxAllowedValue);
                            }
                        }
                    }
                }
            }
            // Only in normal mode, and only if this method found something: show one summary box
            // and report all errors found here as one. For example, an incoming 3 with 5 new
            // errors returns 4.
            if (count > errorCount && !isImportValidation)
            {
                MessageBox.Show("Please correct the invalid data in highlighted cells.\nIndividual errors will be shown once you click the highlighted cell.", this.rcfVM.RuleName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                count = errorCount + 1;
            }
            // In import mode the full count is returned, including any double counting from the
            // dropdown and type checks.
            return count;
        }

        /// <summary>
        /// This is used to convert the value type to string. This will be used for constructing the validation error message
        /// Only supports int, long, and double
        /// </summary>
        /// <param name="valueType">enum as per DFXCommonUtility.ValueType</param>
        /// <returns>valueType in string</returns>
        private string ValueTypeToString(ValueType valueType)
        {
            // Gives "number" for int and long and "decimal" for double. Any other type gives an
            // empty word, so the message reads with nothing between "positive" and "values".
            if (valueType == ValueType.DFM_INT || valueType == ValueType.DFM_LONG)
                return "number";
            else if (valueType == ValueType.DFM_DOUBLE)
                return "decimal";
            else
                return string.Empty;
        }

        /// <summary>
        /// This routine is used for construction the validtion error messages
        /// </summary>
        /// <param name="valueType">Enum as defined in DFXCommonUtility.ValueType</param>
        /// <param name="paramType">Enum as defined in DFXCommonUtility.ParamType</param>
        /// <param name="error">Error as per DFXCommonUtility.DFXValidationError</param>
        /// <param name="value">Valid default values</param>
        /// <param name="minAllowedValue">Value under which the value of this constraint should not be</param>
        /// <param name="maxAllowedValue">Value over which the value of this constraint should not be</param>
        /// <returns>Complete error message as string</returns>
        private string ConstructValidationErrorMessage(ValueType valueType, ParamType paramType, DFXValidationError error, string value,
            string minAllowedValue, string maxAllowedValue)
        {
            // An empty string is returned for no error, for the less-than-min and more-than-max
            // errors, and for any value not listed.
            string errorMessage = string.Empty;
            switch (error)
            {
                case DFXValidationError.DFM_NO_ERROR:
                    break;
                case DFXValidationError.DFM_RANGE_NO_COLAN:
                    // The missing-colon and no-value-on-both-sides range errors share this text.
                    errorMessage = "Please enter positive " + ValueTypeToString(valueType) + " values separated by ':'";
                    break;
                case DFXValidationError.DFM_RANGE_NO_VALUE_BOTH_SIDES:
                    errorMessage = "Please enter positive " + ValueTypeToString(valueType) + " values separated by ':'";
                    break;
                case DFXValidationError.DFM_RANGE_LHS_GREATER_THAN_RHS:
                    errorMessage = "Value to the left of ':' must be less than the value to the right";
                    break;
                case DFXValidationError.DFM_RANGE_NOT_CONTINUOUS:
                    // value is the right end of the previous range. Callers other than the
                    // continuity check pass an empty string.
                    errorMessage = "For continuous range, please enter " + value + " : positive value";
                    break;
                case DFXValidationError.DFM_DOUBLE_MULTIPLE_DECIMALS:
                    errorMessage = "Decimal number should have only one decimal point";
                    break;
                case DFXValidationError.DFM_DOUBLE_INVALID_VALUE:
                    errorMessage = "Please provide valid decimal value";
                    break;
                case DFXValidationError.DFM_INT_INVALID_VALUE:
                    errorMessage = "Please provide valid number value";
                    break;
                case DFXValidationError.DFM_LONG_INVALID_VALUE:
                    errorMessage = "Please provide valid number value";
                    break;
                case DFXValidationError.DFM_BOOL_INVALID_VALUE:
                    errorMessage = "Please select 'True' or 'False'";
                    break;
                case DFXValidationError.DFM_STRING_INVALID_VALUE:
                    errorMessage = "String contains invalid characters";
                    break;
                case DFXValidationError.DFM_VALUE_NOT_IN_RANGE:
                    // For DFM_INT with min "1" and max "10" this gives "Please enter positive
                    // number value in the range of 1 to 10". With only min "0" it gives "...
                    // greater than or equal to 0".
                    errorMessage = "Please enter positive " + ValueTypeToString(valueType) + " value ";
                    if (!string.IsNullOrEmpty(minAllowedValue) && !string.IsNullOrEmpty(maxAllowedValue))
                        errorMessage += "in the range of " + minAllowedValue + " to " + maxAllowedValue;
                    else if (!string.IsNullOrEmpty(minAllowedValue))
                        errorMessage += "greater than or equal to " + minAllowedValue;
                    else if (!string.IsNullOrEmpty(maxAllowedValue))
                        errorMessage += "less than or equal to " + maxAllowedValue;
                    // If both limits are empty, only the base sentence ending in "value " is
                    // returned.
                    break;
                // These two errors produce no text, so a cell flagged with them gets an empty
                // message.
                case DFXValidationError.DFM_VALUE_LESS_THAN_MIN:
                    break;
                case DFXValidationError.DFM_VALUE_MORE_THAN_MAX:
                    break;
                default:
                    break;
            }
            // The message goes into a cell's Tag or ToolTip, or is used as given.
            return errorMessage;
        }
        

        /// <summary>
        /// This function validatest the alert levels with respect to recommendation levels for all the sages.
        /// </summary>
        /// <param name="count"></param>
        /// <param name="emptyFields"></param>
        /// <param name="ruleData"></param>
        /// <returns></returns>
        private int AlertValuesValidation(int count, List<string> emptyFields, ref RuleData ruleData)
        {
            //RECOMMENDATION LEVEL    ALERT LEVEL     INTERPRETATION
            //For operators check>, check>= ALERT LEVEL Value < RECOMMENDATION LEVEL Value
            //For operators check<, check<= ALERT LEVEL Value > RECOMMENDATION LEVEL Value
            //For operators check range LHS Value of alert range < LHS Value of recommended range
            //For operators check range RHS Value of alert range > RHS Value of recommended range

            try
            {
                // row counts RuleParameters from 0. Index 0 is labelled "Default row" in messages,
                // and later indexes are labelled "row 1", "row 2" and so on.
                int row = -1;
                foreach (DFXRuleParameter param in ruleData.RuleParameters)
                {
                    row++;
                    // The row label is only appended when the parameter has constraints; otherwise
                    // the message names just the parameter.
                    string rowValue = row == 0 ? "Default row" : "row " + row.ToString();
                    foreach (DFXParameterExpression exp in param.Expressions)
                    {
                        // Expressions missing either the recommended or the alert value are not
                        // compared.
                        if (!string.IsNullOrWhiteSpace(exp.RecommendedValue) && !string.IsNullOrWhiteSpace(exp.AlertValue))
                        {
                            // The operator text is trimmed and lowercased, so " Range " matches
                            // "range". Operators other than the five listed are not compared.
                            switch (exp.ParamOperator.Trim().ToLower())
                            {
                                case ">":
                                case ">=":
                                    try
                                    {
                                        // For ">" and ">=" the alert must not exceed the
                                        // recommendation. Recommended 50 with alert 60 is
                                        // reported, while equal values pass.
                                        if (Convert.ToDouble(exp.RecommendedValue) < Convert.ToDouble(exp.AlertValue))
                                        {
                                            // Each entry starts on a new line with its number
                                            // right-aligned in 8 characters, for example "    3.
                                            // ". count gives the number and then advances.
                                            emptyFields.Add("\n" + string.Format("{0,8}", count + ".  ")
                                                + @"Alert level value must be lesser than Recommendation level value for parameter '" + exp.ParamName
                                                + (param.Constraints.Count > 0 ? "' at " + rowValue : "'"));
                                            count++;
                                        }
                                    }
                                    catch { }
                                    break;

                                case "<":
                                case "<=":
                                    try
                                    {
                                        // For "<" and "<=" the alert must not be below the
                                        // recommendation. Recommended 20 with alert 10 is
                                        // reported.
                                        if (Convert.ToDouble(exp.RecommendedValue) > Convert.ToDouble(exp.AlertValue))
                                        {
                                            emptyFields.Add("\n" + string.Format("{0,8}", count + ".  ")
                                                + @"Alert level value must be greater than Recommendation level value for parameter '" + exp.ParamName
                                                + (param.Constraints.Count > 0 ? "' at " + rowValue : "'"));
                                            count++;
                                        }
                                    }
                                    catch { }
                                    break;

                                case "range":
                                    try
                                    {
                                        // A recommendation without ':' is reported. The split of
                                        // index 1 below then throws, and the catch ends all range
                                        // checks for this expression.
                                        if (exp.RecommendedValue.Split(':').Length == 1)
                                        {
                                            emptyFields.Add("\n" + string.Format("{0,8}", count + ".  ")
                                                + @"Recommendation range values for parameter '" + exp.ParamName
                                                + (param.Constraints.Count > 0 ? "' at " + rowValue : "'"));
                                            count++;
                                        }
                                        // Same for an alert value without ':'. Both lines can be
                                        // added before the parse fails.
                                        if (exp.AlertValue.Split(':').Length == 1)
                                        {
                                            emptyFields.Add("\n" + string.Format("{0,8}", count + ".  ")
                                                + @"Alert range values for parameter '" + exp.ParamName
                                                + (param.Constraints.Count > 0 ? "' at " + rowValue : "'"));
                                            count++;
                                        }

                                        // Both values are read as "low:high". Text after a second
                                        // ':' is ignored.
                                        double lowRecommendationVal = Convert.ToDouble(exp.RecommendedValue.Split(':')[0].Trim());
                                        double highRecommendationVal = Convert.ToDouble(exp.RecommendedValue.Split(':')[1].Trim());
                                        double lowAlertVal = Convert.ToDouble(exp.AlertValue.Split(':')[0].Trim());
                                        double highAlertVal = Convert.ToDouble(exp.AlertValue.Split(':')[1].Trim());

                                        // The alert range must enclose the recommended one. For
                                        // recommendation "10:20", alert "5:25" passes, while
                                        // "12:25" is reported here because 12 > 10.
                                        if (lowAlertVal > lowRecommendationVal)
                                        {
                                            emptyFields.Add("\n" + string.Format("{0,8}", count + ".  ")
                                                + @"Lower Alert level value must be lesser than Lower Recommendation level value for parameter '" + exp.ParamName
                                                + (param.Constraints.Count > 0 ? "' at " + rowValue : "'"));
                                            count++;
                                        }

                                        // With recommendation "10:20", an alert of "5:18" is
                                        // reported because 18 < 20. Equal ends pass.
                                        if (highAlertVal < highRecommendationVal)
                                        {
                                            emptyFields.Add("\n" + string.Format("{0,8}", count + ".  ")
                                                + @"Higher Alert level value must be greater than Higher Recommendation level value for parameter '" + exp.ParamName
                                                + (param.Constraints.Count > 0 ? "' at " + rowValue : "'"));
                                            count++;
                                        }
                                    }
                                    catch { }
                                    break;
                            }
                        }
                    }
                }
            }
            catch { }

            // Only the count and the emptyFields list carry results back. An exception outside the
            // inner catches ends the scan, keeping the count reached so far.
            return count;
        }

        /// <summary>
        /// This function does the thrid stage validation - assume there are 50 constraints selected. If the defaults are not entered
        /// whole lot of things are rejected even though they might not need any modification. This is an optional feature and thought 
        /// as the most convinient solution to users (from a very long discussion)
        /// </summary>
        /// <param name="count"></param>
        /// <param name="emptyFields"></param>
        /// <returns></returns>
        private int ThirdStageValidation(int count, List<string> emptyFields)
        {
            //Validate the param / constrain values 
            bool isConstraintValuesRowFilled = false;
            // A single row that DataUtilities.IsValidRowContents accepts is enough. Incomplete
            // rows elsewhere are not reported here.
            foreach (DataRow row in this.rcfVM.ParameterAndConstraintsValues.Rows)
            {
                // The row's cell values are passed as a list of objects, including any empty
                // cells.
                if (DataUtilities.IsValidRowContents(row.ItemArray.ToList<object>()))
                    isConstraintValuesRowFilled = true;
            }

            //When constraints exists, only last row (default row) is required to be complete
            //When constraints does not exist, params default value will have single row with default values and must be complete
            if (this.rcfVM.SelectedConstraints.Count > 0 && (!isConstraintValuesRowFilled || this.rcfVM.ParameterAndConstraintsValues.Rows.Count == 0)
                && !this.rcfVM.AllowDefault)
            {
                // Reported only when constraints are selected, AllowDefault is off, and no
                // complete values row exists.
                emptyFields.Add("\n" + string.Format("{0,8}", (count + ".  ")) + "Param / Constraint values (at least one complete row)");
                count++;
            }
            //Validate the default values
            if (this.rcfVM.SelectedConstraints.Count == 0 || this.rcfVM.AllowDefault)
            {
                // Row 2 of SelectedParametersAndConstraintsData holds the default values, the same
                // row that grdSelectedParametersAndConstraints row 2 shows. It is checked when
                // there are no constraints or defaults are allowed.
                var singleRow = this.rcfVM.SelectedParametersAndConstraintsData.Rows[2];
                // Alert value columns and the label column are excluded, so only the required
                // default values are checked. A DBNull cell is read as null.
                var defValues = (from DataColumn c in this.rcfVM.SelectedParametersAndConstraintsData.Columns
                                 where !c.ColumnName.Contains("AlertValue") && !c.ColumnName.Equals(Properties.Resources.LabelColumnName)
                                 select singleRow.Field<string>(c)).ToList();
                // One blank or null default produces one message, however many columns are empty.
                if (defValues.Count() > 0)
                {
                    //Check if any value empty
                    if (defValues.Any(v => v == null || string.IsNullOrWhiteSpace(v.ToString())))
                    {
                        emptyFields.Add("\n" + string.Format("{0,8}", (count + ".  ")) + "Default value for parameter(s)");
                        count++;
                    }
                }
            }


            // The returned count carries on the numbering for any later emptyFields entries.
            return count;
        }
        #endregion VALIDATION
    }
}
