/*
 * Builds rule data from the parameter and constraint grid after an Excel import and checks it for
 * errors. CreateRuleDataSchema walks each valid table row and rewrites each parameter and
 * constraint cell in place into a canonical form: operator prefix, Yes/No casing, and values
 * matched to the allowed list or to numbers. It copies the result into a new DFXRuleParameter per
 * row. ValidationOnImport runs that build twice around OverwriteDuplicateValues and disables the
 * OK button when ValuesRowDataValidation reports errors. IsHighlightedErrorCellFound later scans
 * the grid for cells painted with the error color, but only while OK is disabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ElteNex
{
    public partial class RuleCreationFramework : Window
    {
        /// <summary>
        /// Returns one DFXRuleParameter per row that passes DataUtilities.IsValidRowContents, in
        /// table order; rows that fail are skipped and left untouched. The method also has side
        /// effects: it rewrites cells of rcfVM.ParameterAndConstraintsValues and overwrites
        /// RecommendedValue, AlertValue and Label on the shared rcfVM.Parameters items and Values
        /// on selected constraints. After a call, the parameter view models therefore hold the last
        /// processed row's values.
        /// </summary>
        private RuleData CreateRuleDataSchema()
        {
            RuleData rData = new RuleData();

            foreach (DataRow row in rcfVM.ParameterAndConstraintsValues.Rows)
            {
                if (DataUtilities.IsValidRowContents(row.ItemArray.ToList<object>()))
                {
                    DFXRuleParameter ruleParam = new DFXRuleParameter();
                    // Each row contributes one expression per entry of rcfVM.Parameters, in that
                    // order. Every parameter name must exist as a column in the table, together
                    // with a matching ParamName + "AlertValue" column, or the row indexer throws.
                    foreach (DFXParameterExpression paramVM in rcfVM.Parameters)
                    {
                        // sCellPrefix stays empty unless the cell carries its own operator; the
                        // later Yes/No and list steps use its length to skip the prefix and
                        // prepend it again.
                        string excelBinOperatorString = string.Empty;
                        string sCellPrefix = string.Empty;

                        // For a parameter with its own operator choice, a cell shorter than 11
                        // characters is treated as a bare value and gets an 11-character prefix: a
                        // space plus the operator padded to 10. Example: operator "<=" and value
                        // "5" become " <=        5". An empty cell gets the prefix too, while a
                        // cell of 11 or more characters is taken as already prefixed and left as
                        // is.
                        if (!paramVM.UseCommonOperator && paramVM.AllowedOperators.Count > 1 && row[paramVM.ParamName].ToString().Length < 11)
                        {
                            row[paramVM.ParamName] = " " + paramVM.ParamOperator.PadRight(10, ' ') + row[paramVM.ParamName].ToString();
                        }

                        // After the step above, any cell that qualifies is at least 11 characters
                        // long, so this branch splits it. Characters from index 11 onward are the
                        // value, and the first 11, trimmed, are the operator handed on to the
                        // expression; in the example that gives "5" and "<=".
                        if (!paramVM.UseCommonOperator && paramVM.AllowedOperators.Count > 1 && row[paramVM.ParamName].ToString().Length >= 11)
                        {
                            // Excel string now has format of BIN_OPERATOR + value. BINARY_OPERATOR is a constant length of 10. This BINARY_OPERATOR string is appended to the actual value.
                            // This string is split into 2 parts. First is the BIN_OPERATOR and second is the actual value of the constraint. Use this actual Value for Status calculation.
                            string sTempVal = row[paramVM.ParamName].ToString().Substring(11, (row[paramVM.ParamName].ToString().Length - 11));
                            // Yes and No, in any casing, are stored as True and False; any other
                            // text is kept as is.
                            paramVM.RecommendedValue = sTempVal.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? "True" : (sTempVal.Equals("No", StringComparison.OrdinalIgnoreCase) ? "False" : sTempVal);
                            excelBinOperatorString = (row[paramVM.ParamName].ToString().Substring(0, 11)).Trim();
                            sCellPrefix = row[paramVM.ParamName].ToString().Substring(0, 11);
                        }
                        else
                        {
                            // Without a prefix the whole cell is the value, with the same Yes/No
                            // mapping, and the operator comes from the view model.
                            string sTempVal = row[paramVM.ParamName].ToString();
                            paramVM.RecommendedValue = sTempVal.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? "True" : (sTempVal.Equals("No", StringComparison.OrdinalIgnoreCase) ? "False" : sTempVal);
                            excelBinOperatorString = paramVM.ParamOperator;
                        }

                        // The alert value and label are read from fixed sibling columns of the
                        // same row and overwrite the shared view model on each row.
                        paramVM.AlertValue = row[paramVM.ParamName + "AlertValue"].ToString();
                        paramVM.Label = row[ElteNex.Properties.Resources.LabelColumnName].ToString();

                        bool isAllowableValUpdated = false;

                        long paramExpType = 0;
                        long paramValueType = 0;
                        DFXParameterConstraint constraintDetails = null;

                        // paramExpType is filled through the ref argument and chooses the handling
                        // below: Boolean, list-backed or numeric.
                        GUIApp.GetExpressionValueAndParamType(paramVM.ParamExpression.Trim(), ref paramExpType, ref paramValueType, ref isAllowableValUpdated);
                        // constraintDetails supplies the allowed value list, if any, against which
                        // the cell text is matched; it can be null, which skips the list step.
                        constraintDetails = rcfVM.GetSingleParamExpressionDetails(paramVM.ParamExpression.Trim(), null);

                        // Boolean cells are reduced to "Yes" or "No" in that exact casing, after
                        // any operator prefix, which is kept; any other text is cleared.
                        if ((paramExpType) == (long)eParamExpress.ParamTypeBool)
                        {
                            if (!(row[paramVM.ParamName].ToString().Substring(sCellPrefix.Length).Equals("Yes", StringComparison.OrdinalIgnoreCase)))
                            {
                                if (!(row[paramVM.ParamName].ToString().Substring(sCellPrefix.Length).Equals("No", StringComparison.OrdinalIgnoreCase)))
                                    row[paramVM.ParamName] = string.Empty;
                                else row[paramVM.ParamName] = sCellPrefix + "No";
                            }
                            else row[paramVM.ParamName] = sCellPrefix + "Yes";
                        }
                        else
                        {
                            if (constraintDetails != null && constraintDetails.Values != null && constraintDetails.Values.Count > 0)
                            {
                                
                                List<string> tempRecVals = new List<string>();
                                // The "any" check reads the view model's operator, not the
                                // operator parsed from the cell prefix. With "any", a comma list
                                // is split into separate items; otherwise the whole value is one
                                // item.
                                if (paramVM.ParamOperator.ToLower() == "any" && paramVM.RecommendedValue.Contains(','))
                                    tempRecVals = paramVM.RecommendedValue.Split(',').ToList();
                                else
                                    tempRecVals.Add(paramVM.RecommendedValue);

                                // Each item is trimmed and must equal a list entry, ignoring case;
                                // the entry's own spelling is kept and unmatched items are
                                // dropped. Example: "a, zz ,B" against a list holding "A" and "b"
                                // gives "A,b". Repeated items are kept, so "a,a" gives "A,A".
                                List<string> lstRes = new List<string>();
                                foreach (string sConstVal in tempRecVals)
                                {
                                    // This check added to fix the issue when trying to select a constraint value which is actually a substring of some other constraint value from dropdown, is instead assigned the other value itself.
                                    // e.g. Trying to assign G7K on G7K190238012_SNAPSHRIN value.
                                    int retIndex = constraintDetails.Values.FindIndex(x => x.Equals(sConstVal.Trim(), StringComparison.OrdinalIgnoreCase));
                                    if (retIndex != -1)
                                        lstRes.Add(constraintDetails.Values[retIndex]);
                                }

                                // No match clears both the cell, prefix included, and the
                                // recommended value. One or more matches are written back behind
                                // the original prefix.
                                if (lstRes.Count == 0)
                                {
                                    row[paramVM.ParamName] = string.Empty;
                                    paramVM.RecommendedValue = string.Empty;
                                }
                                else if(lstRes.Count == 1) {
                                    row[paramVM.ParamName] = sCellPrefix + lstRes[0];
                                    paramVM.RecommendedValue = lstRes[0];
                                }
                                else if (lstRes.Count > 1)
                                {
                                    string sTemVals = string.Join(",", lstRes);
                                    row[paramVM.ParamName] = sCellPrefix + sTemVals;
                                    paramVM.RecommendedValue = sTemVals;
                                }
                            }
                        }

                        // Numeric filtering runs only when there is no allowed list, the operator
                        // is "any" and the expression type is integer, double or long. It reads
                        // the RecommendedValue set earlier in this iteration.
                        if ((constraintDetails == null || constraintDetails.Values == null || constraintDetails.Values.Count == 0) && (paramVM.ParamOperator.ToLower() == "any" && ((paramExpType == (long)eParamExpress.ParamTypeInteger) || (paramExpType == (long)eParamExpress.ParamTypeDouble) || (paramExpType == (long)eParamExpress.ParamTypeLong))))
                        {
                            List<string> tempRecVals = new List<string>();
                            if (paramVM.RecommendedValue.Contains(','))
                                tempRecVals = paramVM.RecommendedValue.Split(',').ToList();
                            else
                                tempRecVals.Add(paramVM.RecommendedValue);

                            List<string> lstRes = new List<string>();
                            // Items are kept only if non-empty and parseable as double with the
                            // current culture, and they are kept untrimmed. Example: "1, x,2.5"
                            // becomes "1,2.5". Integer and long types also accept fractional text
                            // here, since the test is a double parse.
                            foreach (string sConstVal in tempRecVals)
                            {
                                if (!string.IsNullOrEmpty(sConstVal))
                                {
                                    double dTmp = 0;
                                    if (double.TryParse(sConstVal, out dTmp))
                                        lstRes.Add(sConstVal);
                                }
                            }

                            if (lstRes.Count == 0)
                            {
                                row[paramVM.ParamName] = string.Empty;
                                paramVM.RecommendedValue = string.Empty;
                            }
                            else if (lstRes.Count == 1)
                            {
                                row[paramVM.ParamName] = sCellPrefix + lstRes[0];
                                paramVM.RecommendedValue = lstRes[0];
                            }
                            else if (lstRes.Count > 1)
                            {
                                string sTemVals = string.Join(",", lstRes);
                                row[paramVM.ParamName] = sCellPrefix + sTemVals;
                                paramVM.RecommendedValue = sTemVals;
                            }
                        }

                        // The expression copies the cleaned view model values, takes its operator
                        // from the cell prefix when one was present, and is marked as not default.
                        ruleParam.Expressions.Add(new DFXParameterExpression
                        {
                            ParamName = paramVM.ParamName,
                            ParamExpression = paramVM.ParamExpression,
                            ParamOperator = excelBinOperatorString,
                            Validate = paramVM.Validate,
                            RecommendedValue = paramVM.RecommendedValue,
                            AlertValue = paramVM.AlertValue,
                            MinAllowedValue = paramVM.MinAllowedValue,
                            MaxAllowedValue = paramVM.MaxAllowedValue,
                            AllowedOperators = paramVM.AllowedOperators,
                            AdditionalInfo = paramVM.AdditionalInfo,
                            ConsiderAlertValue = paramVM.ConsiderAlertValue,
                            UseCommonOperator = paramVM.UseCommonOperator,
                            AllowedConfigParams = paramVM.AllowedConfigParams,
                            IsDefaultValue = false,
                            Label = paramVM.Label
                        });
                    }

                    // add contraints
                    foreach (DFXConstraintData constVM in rcfVM.SelectedConstraints)
                    {
                        // Constraints go through the same prefix, Yes/No and list steps as
                        // parameters. The cleaned value is kept in the local tempSelVal instead of
                        // a view model property, and the operator text is turned into a number
                        // through DataUtilities.GetOperator.
                        string tempSelVal = string.Empty;
                        string sCellPrefix = string.Empty;
                        int selectedOperator;

                        // Same 11-character prefix rule as for parameters, using the constraint's
                        // selected operator.
                        if (!constVM.UseCommonOperator && constVM.AllowedOperators.Count > 1 && row[constVM.ConstraintName].ToString().Length < 11)
                        {
                            row[constVM.ConstraintName] = " " + constVM.ConstraintSelectedOpearator.PadRight(10, ' ') + row[constVM.ConstraintName].ToString();
                        }

                        if (!constVM.UseCommonOperator && constVM.AllowedOperators.Count > 1 && row[constVM.ConstraintName].ToString().Length >= 11)
                        {
                            // Excel string now has format of BIN_OPERATOR + value. BINARY_OPERATOR is a constant length of 10. This BINARY_OPERATOR string is appended to the actual value.
                            // This string is split into 2 parts. First is the BIN_OPERATOR and second is the actual value of the constraint. Use this actual Value for Status calculation.
                            string sTempVal = row[constVM.ConstraintName].ToString().Substring(11, (row[constVM.ConstraintName].ToString().Length - 11));
                            tempSelVal = sTempVal.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? "True" : (sTempVal.Equals("No", StringComparison.OrdinalIgnoreCase) ? "False" : sTempVal);
                            // The operator is parsed from the trimmed cell prefix, so a prefixed
                            // cell overrides the view model's selected operator.
                            selectedOperator = DataUtilities.GetOperator((row[constVM.ConstraintName].ToString().Substring(0, 11).Trim()));
                            sCellPrefix = row[constVM.ConstraintName].ToString().Substring(0, 11);
                        }
                        else
                        {
                            string sTempVal = row[constVM.ConstraintName].ToString();
                            tempSelVal = sTempVal.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? "True" : (sTempVal.Equals("No", StringComparison.OrdinalIgnoreCase) ? "False" : sTempVal);

                            // Read selected operator value.
                            selectedOperator = DataUtilities.GetOperator(constVM.ConstraintSelectedOpearator);
                        }

                        // Unlike parameters, Boolean constraint cells are normalised only when the
                        // constraint already has a non-empty Values list; otherwise the text is
                        // left as is.
                        if (constVM.ConstraintValueType == ValueType.DFM_BOOL)
                        {
                            if (constVM.Values != null && constVM.Values.Count > 0)
                            {
                                // As for parameters, only the part after the prefix is compared,
                                // and a value that is neither Yes nor No clears the whole cell.
                                if (!(string.Equals("Yes", row[constVM.ConstraintName].ToString().Substring(sCellPrefix.Length), StringComparison.OrdinalIgnoreCase)))
                                {
                                    if (!(string.Equals("No", row[constVM.ConstraintName].ToString().Substring(sCellPrefix.Length), StringComparison.OrdinalIgnoreCase)))
                                        row[constVM.ConstraintName] = string.Empty;
                                    else row[constVM.ConstraintName] = sCellPrefix + "No";
                                }
                                else row[constVM.ConstraintName] = sCellPrefix + "Yes";
                            }
                        }
                        else
                        {
                            DFXParameterConstraint constraintDetails = null;
                            constraintDetails = rcfVM.GetSingleParamExpressionDetails(constVM.ConstraintExpression.Trim(), null);

                            // Remove wrongly picked values from excel sheet (not being finely handled 
                            // by isValidAlphabet and so the value assigned is empty for the column which is better than a wrong value assigned)
                            if (constraintDetails != null && constraintDetails.Values != null && constraintDetails.Values.Count > 0)
                            {
                                List<string> tempRecVals = new List<string>();
                                // As with parameters, "any" is read from the view model's selected
                                // operator, not from the cell prefix.
                                if (constVM.ConstraintSelectedOpearator.ToLower() == "any" && tempSelVal.Contains(','))
                                    tempRecVals = tempSelVal.Split(',').ToList();
                                else
                                    tempRecVals.Add(tempSelVal);

                                List<string> lstRes = new List<string>();
                                foreach (string sConstVal in tempRecVals)
                                {
                                    int retIndex = constraintDetails.Values.FindIndex(x => x.Equals(sConstVal.Trim(), StringComparison.OrdinalIgnoreCase));
                                    if (retIndex != -1)
                                        lstRes.Add(constraintDetails.Values[retIndex]);
                                }

                                if (lstRes.Count == 0)
                                {
                                    tempSelVal = string.Empty;
                                    row[constVM.ConstraintName] = string.Empty;
                                }
                                else if (lstRes.Count == 1)
                                {
                                    tempSelVal = lstRes[0];
                                    row[constVM.ConstraintName] = sCellPrefix + lstRes[0];
                                }
                                else if (lstRes.Count > 1)
                                {
                                    string sTemVals = string.Join(",", lstRes);
                                    row[constVM.ConstraintName] = sCellPrefix + sTemVals;
                                    tempSelVal = sTemVals;
                                }
                                // The view model's Values is replaced with the looked-up list.
                                // That makes the numeric step below skip this constraint, and it
                                // is also the list stored on the output constraint.
                                constVM.Values = constraintDetails.Values;
                            }
                        }

                        // The numeric filter applies only when constVM.Values is still empty after
                        // the line above, the operator is "any", and the type is integer, double
                        // or long. It keeps the items that parse as double, untrimmed.
                        if ((constVM.Values == null || constVM.Values.Count == 0) && (constVM.ConstraintSelectedOpearator.ToLower() == "any" && ((constVM.ConstraintValueType == ValueType.DFM_INT) || (constVM.ConstraintValueType == ValueType.DFM_DOUBLE) || (constVM.ConstraintValueType == ValueType.DFM_LONG))))
                        {
                            List<string> tempRecVals = new List<string>();
                            if (tempSelVal.Contains(','))
                                tempRecVals = tempSelVal.Split(',').ToList();
                            else
                                tempRecVals.Add(tempSelVal);

                            List<string> lstRes = new List<string>();
                            foreach (string sConstVal in tempRecVals)
                            {
                                if (!string.IsNullOrEmpty(sConstVal))
                                {
                                    double dTmp = 0;
                                    if (double.TryParse(sConstVal, out dTmp))
                                        lstRes.Add(sConstVal);
                                }
                            }

                            if (lstRes.Count == 0)
                            {
                                tempSelVal = string.Empty;
                                row[constVM.ConstraintName] = string.Empty;
                            }
                            else if (lstRes.Count == 1)
                            {
                                tempSelVal = lstRes[0];
                                row[constVM.ConstraintName] = sCellPrefix + lstRes[0];
                            }
                            else if (lstRes.Count > 1)
                            {
                                string sTemVals = string.Join(",", lstRes);
                                row[constVM.ConstraintName] = sCellPrefix + sTemVals;
                                tempSelVal = sTemVals;
                            }
                        }

                        // SelectedValue is the cleaned tempSelVal rather than the cell text, so it
                        // never carries the operator prefix.
                        ruleParam.Constraints.Add(new DFXParameterConstraint
                        {
                            Name = constVM.ConstraintName,
                            ConstraintValueType = (int)constVM.ConstraintValueType,
                            SelectedOperator = selectedOperator,
                            SelectedValue = tempSelVal,
                            Status = constVM.Status,
                            ParamType = constVM.ParamType,
                            MinAllowedValue = constVM.MinAllowedValue,
                            MaxAllowedValue = constVM.MaxAllowedValue,
                            AllowedOperators = constVM.AllowedOperators,
                            AllowDefault = constVM.AllowDefault,
                            UseCommonOperator = constVM.UseCommonOperator,
                            ShowAlertInstance = constVM.ShowAlertInstance,
                            IsDefaultValue = false,
                            Values = constVM.Values
                        });
                    }
                    // A row's DFXRuleParameter is added only after all of its parameters and
                    // constraints have been processed.
                    rData.RuleParameters.Add(ruleParam);
                }
            }
            return rData;
        }
        
       /// <summary>
        /// Function which is called to validate imported data from the excel sheet.
        /// </summary>
        private void ValidationOnImport()
        {
            // The first build normalises the cells in place; its result is then passed to
            // OverwriteDuplicateValues.
            RuleData rData;
            rData = CreateRuleDataSchema();

            // Forces a layout pass of the grid after its cells were rewritten.
            grdParametersAndConstraintsValues.UpdateLayout();

            // In Excel Import - Rules with duplicate parameter names can be imported successfully.
            OverwriteDuplicateValues(ref rData);

            // The schema is rebuilt from the table, replacing whatever rData held after
            // OverwriteDuplicateValues, so validation sees the current rows. On this second pass,
            // prefixed cells are left alone. Where the prefix rule applies, a cell emptied on the
            // first pass is shorter than 11 characters and receives the operator prefix again. A
            // positive count from ValuesRowDataValidation then disables OK, which
            // IsHighlightedErrorCellFound uses as its gate.
            rData = CreateRuleDataSchema();

            // Signifies that some error cells are seen in the table.
            if (ValuesRowDataValidation( 0, new List<string>(), ref rData, true) > 0)
                btnOK.IsEnabled = false;

            //refresh drop down elements width in grid column which will be algined according to the imported values length
            grdParametersAndConstraintsValues.UpdateLayout();
        }

        /// <summary>
        /// Opens a file picker limited to .xls and .xlsx files and imports the chosen file.
        /// ShowDialog returns null or false when no file was picked, and nothing further happens
        /// then.
        /// </summary>
        private void ShowExcelFileSelectDialog()
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.Filter = "Excel files |*.xls; *.xlsx";
            var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                // The import button is disabled for the duration of ImportData and enabled again
                // once it returns.
                ExcelImportBtn.IsEnabled = false;
                string sFile = openFileDialog.FileName;
                ImportData(sFile);

                ExcelImportBtn.IsEnabled = true;
            }
        }

        /// <summary>
        /// Function called while importing data from the Excel sheet.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExcelImport_Click(object sender, RoutedEventArgs e)
        {
            
            // The click only opens the file dialog; the import itself starts from there.
            ShowExcelFileSelectDialog();
        }

        /// <summary>
        /// Function checks for highlighted error cells in the Excel imported Grid table
        /// </summary>
        /// <returns></returns>
        private bool IsHighlightedErrorCellFound()
        {
            // The scan runs only while OK is disabled; with OK enabled the method returns false
            // without looking at the grid.
            if (!btnOK.IsEnabled)
            {
                for (int row = 0; row < grdParametersAndConstraintsValues.Items.Count; row++)
                {
                    // The column bound is the number of columns whose header does not contain
                    // "AlertValue", recomputed on every iteration. Cells are then fetched by
                    // index, from 0 up to that count minus one.
                    for (int col = 0; col < grdParametersAndConstraintsValues.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count(); col++)
                    {
                        //Check for the cell
                        DataGridCell dgCell = Helper.GetCell(grdParametersAndConstraintsValues, row, col);
                        // Null cells from Helper.GetCell are skipped.
                        if (dgCell != null)
                        {
                            //check for error cell color
                            SolidColorBrush scb = dgCell.Background as SolidColorBrush;
                            if (scb != null)
                            {
                                // Colors are compared by value, so any solid brush with the same
                                // color as errorCellColor counts, and the first such cell ends the
                                // scan with true.
                                if (((SolidColorBrush)errorCellColor).Color == scb.Color)
                                {
                                    //error cell present in the table
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when OK is enabled or no scanned cell carries the error color.
            return false;
        }

    }
}
