using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ElteNex
{
    /// <summary>The three stages of the wizard in order.</summary>
    public static class RuleStageExtensions
    {
        public static RuleStage Next(this RuleStage stage)
        {
            return stage == RuleStage.Values ? stage : stage + 1;
        }

        public static RuleStage Previous(this RuleStage stage)
        {
            return stage == RuleStage.Details ? stage : stage - 1;
        }
    }

    /// <summary>
    /// Base of the rule windows' view models: each property keeps its value by name and
    /// raises PropertyChanged when set.
    /// </summary>
    public abstract class PropertyStoreVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        protected T Get<T>(T initial = default(T), [CallerMemberName] string name = null)
        {
            object value;
            if (!values.TryGetValue(name, out value))
                values[name] = value = initial;
            return (T)value;
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            values[name] = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// View model of the rule creation window: the rule details, the parameters and conditions
    /// chosen for it, the values tables, and the checks on entered values. Parameter lists and
    /// details come from the host through GUIApp.
    /// </summary>
    public class RuleCreationFrameworkVM : PropertyStoreVM
    {
        public List<string> RuleModules { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedModule { get { return Get<string>(); } set { Set(value); } }
        public List<string> RuleTypes { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedRuleType { get { return Get<string>(); } set { Set(value); } }
        public List<string> CriticalityList { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedCriticality { get { return Get<string>(); } set { Set(value); } }
        public List<string> SupportedOperators { get { return Get<List<string>>(); } set { Set(value); } }
        public List<string> ModuleCategories { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedModuleCategory { get { return Get<string>(); } set { Set(value); } }
        public List<string> Features { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedFeature { get { return Get<string>(); } set { Set(value); } }
        public string SelectedDistFeature { get { return Get<string>(); } set { Set(value); } }
        public List<string> SourceSupportedObjects { get { return Get<List<string>>(); } set { Set(value); } }
        public List<string> TargetSupportedObjects { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedObject1 { get { return Get<string>(); } set { Set(value); } }
        public string SelectedObject2 { get { return Get<string>(); } set { Set(value); } }
        public string RuleName { get { return Get(string.Empty); } set { Set(value); } }
        public string RuleDescription { get { return Get(string.Empty); } set { Set(value); } }
        public string RuleSummary { get { return Get(string.Empty); } set { Set(value); } }
        /// <summary>Starts as the placeholder text the path boxes show while empty.</summary>
        public string HelpFilePath { get { return Get("Rule help html path..."); } set { Set(value); } }
        public string ImageFilePath { get { return Get("Rule image path..."); } set { Set(value); } }
        public bool ConsiderAlertValue { get { return Get<bool>(); } set { Set(value); } }
        public bool AllowEditingInConfigMode { get { return Get<bool>(); } set { Set(value); } }
        public bool AllowDefault { get { return Get(true); } set { Set(value); } }
        public bool AllowLabel { get { return Get<bool>(); } set { Set(value); } }
        public bool HighlightFeature { get { return Get<bool>(); } set { Set(value); } }
        public List<string> GroupInstances { get { return Get<List<string>>(); } set { Set(value); } }
        public string GroupInstance { get { return Get<string>(); } set { Set(value); } }
        public bool ShowDistFeature { get { return Get<bool>(); } set { Set(value); } }
        public string LinearUnit { get { return Get<string>(); } set { Set(value); } }
        public string AngularUnit { get { return Get<string>(); } set { Set(value); } }
        public Dictionary<string, string> ParamMethods { get { return Get(new Dictionary<string, string>()); } set { Set(value); } }

        /// <summary>
        /// Entering the Values stage drops the blank entry rows and (re)builds the values tables
        /// from the chosen columns.
        /// </summary>
        public RuleStage CurrentStage
        {
            get { return Get(RuleStage.Details); }
            set { Set(value); if (value == RuleStage.Values) { RemoveEmptyParametersRow(); BuildValuesTables(); } }
        }

        public Dictionary<RuleStage, bool> StagesAvailable { get; } = new Dictionary<RuleStage, bool>
        {
            { RuleStage.Details, true }, { RuleStage.Parameters, false }, { RuleStage.Values, false }
        };

        /// <summary>True while a launch fills in the saved rule; defaults are not applied then.</summary>
        public bool bDataLoadingInProgress = true;

        public ObservableCollection<DFXParameterExpression> Parameters { get { return Get(new ObservableCollection<DFXParameterExpression>()); } set { Set(value); } }
        public ObservableCollection<DFXConstraintData> SelectedConstraints { get { return Get(new ObservableCollection<DFXConstraintData>()); } set { Set(value); } }
        public ObservableCollection<DFXFilterParameter> FilterParameters { get { return Get(new ObservableCollection<DFXFilterParameter>()); } set { Set(value); } }
        public ObservableCollection<DFXAdditionalInfoParam> AdditionalInfoParameters { get { return Get(new ObservableCollection<DFXAdditionalInfoParam>()); } set { Set(value); } }
        public List<SelectedParameter> SelectedParametersAndConstraints { get { return Get(new List<SelectedParameter>()); } set { Set(value); } }

        /// <summary>Rows of values: condition columns, parameter columns, their AlertValue columns, Label.</summary>
        public DataTable ParameterAndConstraintsValues { get { return Get(new DataTable()); } set { Set(value); } }
        /// <summary>Same columns, three rows: expression, operator, default value.</summary>
        public DataTable SelectedParametersAndConstraintsData { get { return Get(new DataTable()); } set { Set(value); } }

        /// <summary>Parameters the host offers for the current module, feature and objects; null until fetched.</summary>
        public List<DFXConstraintData> AvailableConstraints { get; set; }
        public Dictionary<DFXParameterExpression, List<DFXConstraintData>> AvailableConfigParams { get; } = new Dictionary<DFXParameterExpression, List<DFXConstraintData>>();

        #region Parameter lists

        /// <summary>
        /// Asks the host for the module, feature, part and object parameters and lists them as
        /// "Entity.Name" with the symbol, for the add-parameter dialog.
        /// </summary>
        public void GetAvailableConstraints()
        {
            AvailableConstraints = new List<DFXConstraintData>();
            Helper._parts.Clear();
            var moduleParams = new List<DFXDisplayParam>();
            GUIApp.GetSupportedModuleParameters(SelectedModule, ref moduleParams);
            AddAvailable(SelectedModule, moduleParams);
            if (!string.IsNullOrEmpty(SelectedFeature))
            {
                var featureParams = new List<DFXDisplayParam>();
                GUIApp.GetSupportedFeatureParameters(SelectedModule, SelectedModuleCategory, SelectedFeature, SelectedObject1, SelectedObject2, ref featureParams);
                AddAvailable(SelectedFeature, featureParams);
            }
            var entities = new List<string>();
            GUIApp.GetSupportedPartEntities(SelectedModule, SelectedModuleCategory, SelectedFeature, ref entities);
            foreach (string entity in entities)
            {
                var partParams = new List<DFXDisplayParam>();
                GUIApp.GetSupportedPartParameters(SelectedModule, SelectedModuleCategory, SelectedFeature, entity, ref partParams);
                AddAvailable(entity, partParams);
            }
            foreach (string obj in new[] { SelectedObject1, SelectedObject2 }.Where(o => !string.IsNullOrEmpty(o)).Distinct())
            {
                var objParams = new List<DFXDisplayParam>();
                GUIApp.GetSupportedObjectParameters(obj, ref objParams);
                AddAvailable(obj, objParams);
            }
        }

        private void AddAvailable(string entity, List<DFXDisplayParam> parameters)
        {
            foreach (DFXDisplayParam p in parameters)
            {
                string expression = entity + "." + p.Name;
                string withSymbol = (p.Symbol != null && p.Symbol.Trim() != string.Empty) ? expression + "(" + p.Symbol + ")" : expression;
                AvailableConstraints.Add(new DFXConstraintData
                {
                    ConstraintName = p.Name,
                    ConstraintExpression = expression,
                    ConstraintWithSymbolName = withSymbol,
                    ParamNamewithoutSymbol = p.Name,
                    ConstraintSupportedOperators = SupportedOperators ?? new List<string>()
                });
                Helper._parts.Add(withSymbol);
            }
        }

        /// <summary>The available parameters that the given parameter may use in its value expression.</summary>
        public void FillAvailableConfigParams(DFXParameterExpression param)
        {
            if (AvailableConstraints == null)
                GetAvailableConstraints();
            var allowed = AvailableConstraints.Where(ac => param.AllowedConfigParams.Contains(ac.ParamNamewithoutSymbol)).ToList();
            if (allowed.Count > 0)
                AvailableConfigParams[param] = allowed;
            else
                AvailableConfigParams.Remove(param);
        }

        /// <summary>A chosen condition by name, else an offered one by its symbol name.</summary>
        public DFXConstraintData FindConstraintData(string name, string nameWithSymbol)
        {
            return SelectedConstraints.FirstOrDefault(c => c.ConstraintName == name)
                ?? AvailableConstraints?.FirstOrDefault(c => c.ConstraintWithSymbolName == nameWithSymbol)
                ?? new DFXConstraintData { ConstraintName = name, ConstraintSupportedOperators = SupportedOperators ?? new List<string>() };
        }

        /// <summary>Gives each chosen condition the symbol name of the matching offered parameter.</summary>
        public void UpdateConstainDispName()
        {
            foreach (DFXConstraintData c in SelectedConstraints.Where(c => string.IsNullOrEmpty(c.ConstraintWithSymbolName)))
            {
                var match = AvailableConstraints?.FirstOrDefault(a => a.ConstraintExpression == StripSymbol(c.ConstraintExpression));
                c.ConstraintWithSymbolName = match != null ? match.ConstraintWithSymbolName : c.ConstraintExpression;
            }
        }

        private static string StripSymbol(string expression)
        {
            int bracket = (expression ?? string.Empty).IndexOf('(');
            return bracket > 0 ? expression.Substring(0, bracket).Trim() : (expression ?? string.Empty).Trim();
        }

        /// <summary>
        /// Details of "Entity.Name" from the host: the feature's, the module's or a part's
        /// parameter, by the entity. Null when the host gives none.
        /// </summary>
        public DFXParameterConstraint GetSingleParamExpressionDetails(string expression, List<DFXParameterConstraint> dependentValues = null)
        {
            string plain = StripSymbol(expression);
            int dot = plain.IndexOf('.');
            if (dot <= 0)
                return null;
            string entity = plain.Substring(0, dot), param = plain.Substring(dot + 1);
            var details = new DFXParameterConstraint { Name = param, ParamExp = plain, DependentParamList = dependentValues };
            bool found;
            if (entity == SelectedFeature)
                found = GUIApp.GetFeatureParamDetails(SelectedModule, SelectedModuleCategory, SelectedFeature, param, ref details);
            else if (entity == SelectedModule)
                found = GUIApp.GetModuleParamDetails(SelectedModule, SelectedModuleCategory, param, ref details);
            else
                found = GUIApp.GetPartParamDetails(plain, ref details);
            return found ? details : null;
        }

        public bool IsDisplayValueAvailable(string expression)
        {
            var details = GetSingleParamExpressionDetails(expression);
            return details != null && details.DisplayValues != null && details.DisplayValues.Count > 0;
        }

        #endregion

        #region Grids

        public void ClearConstraintsData()
        {
            AvailableConstraints = null;
            AvailableConfigParams.Clear();
            Helper._parts.Clear();
        }

        public void ClearAllData()
        {
            Parameters.Clear();
            SelectedConstraints.Clear();
            FilterParameters.Clear();
            AdditionalInfoParameters.Clear();
            SelectedParametersAndConstraints = new List<SelectedParameter>();
            ParameterAndConstraintsValues = new DataTable();
            SelectedParametersAndConstraintsData = new DataTable();
        }

        /// <summary>Drops the blank entry rows of the four parameter grids before they are checked.</summary>
        public void RemoveEmptyParametersRow()
        {
            foreach (var p in Parameters.Where(p => string.IsNullOrWhiteSpace(p.ParamName) && string.IsNullOrWhiteSpace(p.ParamExpression)).ToList())
                Parameters.Remove(p);
            foreach (var c in SelectedConstraints.Where(c => string.IsNullOrWhiteSpace(c.ConstraintName) && string.IsNullOrWhiteSpace(c.ConstraintExpression)).ToList())
                SelectedConstraints.Remove(c);
            foreach (var f in FilterParameters.Where(f => string.IsNullOrWhiteSpace(f.ParamExpression) && string.IsNullOrWhiteSpace(f.ParamValue)).ToList())
                FilterParameters.Remove(f);
            foreach (var a in AdditionalInfoParameters.Where(a => string.IsNullOrWhiteSpace(a.ParamName) && string.IsNullOrWhiteSpace(a.ParamExpression)).ToList())
                AdditionalInfoParameters.Remove(a);
        }

        private List<string> ValueColumns()
        {
            var columns = SelectedConstraints.Select(c => c.ConstraintName).ToList();
            columns.AddRange(Parameters.Select(p => p.ParamName));
            columns.AddRange(Parameters.Select(p => p.ParamName + "AlertValue"));
            columns.Add(Properties.Resources.LabelColumnName);
            return columns;
        }

        /// <summary>
        /// Builds both values tables for the chosen conditions and parameters, keeping the values
        /// already entered in columns that remain.
        /// </summary>
        private void BuildValuesTables()
        {
            var columns = ValueColumns();
            var values = Rebuild(ParameterAndConstraintsValues, columns);
            var concise = Rebuild(SelectedParametersAndConstraintsData, columns);
            while (concise.Rows.Count < 3)
                concise.Rows.Add(concise.NewRow());
            foreach (DFXConstraintData c in SelectedConstraints)
            {
                concise.Rows[0][c.ConstraintName] = c.ConstraintExpression;
                concise.Rows[1][c.ConstraintName] = c.ConstraintSelectedOpearator;
            }
            foreach (DFXParameterExpression p in Parameters)
            {
                concise.Rows[0][p.ParamName] = p.ParamExpression;
                concise.Rows[1][p.ParamName] = p.ParamOperator;
            }
            SelectedParametersAndConstraints = columns.Take(SelectedConstraints.Count + Parameters.Count)
                .Select(n => new SelectedParameter { Name = n, Active = true }).ToList();
            ParameterAndConstraintsValues = values;
            SelectedParametersAndConstraintsData = concise;
            AddEmptyRow();
        }

        private static DataTable Rebuild(DataTable old, List<string> columns)
        {
            var table = new DataTable();
            foreach (string name in columns.Distinct())
                table.Columns.Add(name, typeof(string)).DefaultValue = string.Empty;
            foreach (DataRow oldRow in old.Rows)
            {
                if (oldRow.RowState == DataRowState.Deleted)
                    continue;
                DataRow row = table.NewRow();
                foreach (DataColumn col in table.Columns)
                    if (old.Columns.Contains(col.ColumnName))
                        row[col] = oldRow[col.ColumnName];
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Adds a blank row unless the last row is already blank; true when one was added.</summary>
        public bool AddEmptyRow()
        {
            var rows = ParameterAndConstraintsValues.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
            if (rows.Count > 0 && !DataUtilities.IsValidRowContents(rows.Last().ItemArray.ToList()))
                return false;
            ParameterAndConstraintsValues.Rows.Add(ParameterAndConstraintsValues.NewRow());
            return true;
        }

        /// <summary>Index of the blank row at the end of the values table, -1 when the last row holds values.</summary>
        public int GetLastEmptyRow()
        {
            int last = ParameterAndConstraintsValues.Rows.Count - 1;
            return last >= 0 && !DataUtilities.IsValidRowContents(ParameterAndConstraintsValues.Rows[last].ItemArray.ToList()) ? last : -1;
        }

        /// <summary>
        /// Fills the grids from a saved rule: RuleParameters[0] gives the columns and the default
        /// row, each later entry one row of values.
        /// </summary>
        public void PopulateParametersData(RuleData ruleData)
        {
            ClearAllData();
            if (ruleData.RuleParameters.Count == 0)
                return;
            DFXRuleParameter first = ruleData.RuleParameters[0];
            foreach (DFXParameterExpression e in first.Expressions)
                Parameters.Add(new DFXParameterExpression
                {
                    ParamName = e.ParamName, ParamExpression = e.ParamExpression, ParamOperator = e.ParamOperator, Validate = e.Validate,
                    MinAllowedValue = e.MinAllowedValue, MaxAllowedValue = e.MaxAllowedValue, AllowedOperators = e.AllowedOperators,
                    AllowedConfigParams = e.AllowedConfigParams, AdditionalInfo = e.AdditionalInfo, ConsiderAlertValue = e.ConsiderAlertValue,
                    UseCommonOperator = e.UseCommonOperator, DisplayUnit = e.DisplayUnit
                });
            foreach (DFXParameterConstraint c in first.Constraints)
                SelectedConstraints.Add(new DFXConstraintData
                {
                    ConstraintName = c.Name, ConstraintExpression = c.ParamExp, Status = c.Status,
                    ConstraintSelectedOpearator = OperatorLabel(c.SelectedOperator), ConstraintValueType = (ValueType)c.ConstraintValueType,
                    ParamType = c.ParamType, MinAllowedValue = c.MinAllowedValue, MaxAllowedValue = c.MaxAllowedValue,
                    AllowedOperators = c.AllowedOperators, ConstraintSupportedOperators = c.AllowedOperators, Values = c.Values,
                    AllowDefault = c.AllowDefault, UseCommonOperator = c.UseCommonOperator, ShowAlertInstance = c.ShowAlertInstance
                });
            foreach (DFXFilterParameter f in first.FilterParams)
                FilterParameters.Add(f);
            foreach (DFXAdditionalInfoParam a in first.AdditionalInfoParams)
                AdditionalInfoParameters.Add(a);

            BuildValuesTables();
            ParameterAndConstraintsValues.Rows.Clear();
            for (int i = 0; i < ruleData.RuleParameters.Count; i++)
            {
                DFXRuleParameter rp = ruleData.RuleParameters[i];
                DataRow row = i == 0 ? SelectedParametersAndConstraintsData.Rows[2] : ParameterAndConstraintsValues.NewRow();
                foreach (DFXParameterConstraint c in rp.Constraints.Where(c => row.Table.Columns.Contains(c.Name)))
                    row[c.Name] = c.SelectedValue;
                foreach (DFXParameterExpression e in rp.Expressions.Where(e => row.Table.Columns.Contains(e.ParamName)))
                {
                    row[e.ParamName] = e.RecommendedValue;
                    row[e.ParamName + "AlertValue"] = e.AlertValue;
                    row[Properties.Resources.LabelColumnName] = e.Label;
                }
                if (i > 0)
                    ParameterAndConstraintsValues.Rows.Add(row);
            }
            AddEmptyRow();
        }

        private string OperatorLabel(int code)
        {
            string label = (SupportedOperators ?? new List<string>()).FirstOrDefault(o => DataUtilities.GetOperator(o) == code);
            if (label != null)
                return label;
            switch ((OperatorType)code)
            {
                case OperatorType.DFM_OPERATOR_RANGE: return "Range";
                case OperatorType.DFM_OPERATOR_IN: return "ANY";
                case OperatorType.DFM_OPERATOR_EQUAL: return "=";
                case OperatorType.DFM_OPERATOR_LT: return "<";
                case OperatorType.DFM_OPERATOR_GT: return ">";
                case OperatorType.DFM_OPERATOR_GE: return ">=";
                case OperatorType.DFM_OPERATOR_LE: return "<=";
                default: return string.Empty;
            }
        }

        /// <summary>Copies the rule details into the rule data; its RuleParameters are left as they are.</summary>
        public void CollectRuleData(ref RuleData ruleData)
        {
            ruleData.Module = SelectedModule;
            ruleData.ModuleCategory = SelectedModuleCategory;
            ruleData.RuleType = SelectedRuleType;
            ruleData.Feature = SelectedFeature;
            ruleData.DistFeature = SelectedDistFeature;
            ruleData.Object1 = SelectedObject1;
            ruleData.Object2 = SelectedObject2;
            ruleData.RuleName = RuleName;
            ruleData.RuleDescription = RuleDescription;
            ruleData.RuleSummary = RuleSummary;
            ruleData.Criticality = SelectedCriticality;
            // Paths that do not name an existing file (such as the placeholder text) are sent empty.
            ruleData.HelpFilePath = System.IO.File.Exists(HelpFilePath) ? HelpFilePath : string.Empty;
            ruleData.UserImages = System.IO.File.Exists(ImageFilePath) ? new List<string> { ImageFilePath } : new List<string>();
            ruleData.ConsiderAlertValue = ConsiderAlertValue;
            ruleData.AllowEditingInConfigMode = AllowEditingInConfigMode;
            ruleData.AllowDefault = AllowDefault;
            ruleData.UseLabel = AllowLabel;
            ruleData.HighlightFeature = HighlightFeature;
            ruleData.GroupInstance = GroupInstance;
            ruleData.ParamMethodMappingList = ParamMethods;
            ruleData.Parameters = Parameters.ToList();
        }

        /// <summary>
        /// Finds value rows whose condition values are the same (compared trimmed, ignoring case);
        /// each group of such row indexes goes into overlappingIndexes. Outside an import each
        /// group is also listed in emptyFields. Returns the next free message number.
        /// </summary>
        public int CheckDuplicateValues(int count, List<string> emptyFields, ref RuleData ruleData, out List<List<int>> overlappingIndexes, bool isImport)
        {
            overlappingIndexes = new List<List<int>>();
            if (SelectedConstraints.Count == 0)
                return count;
            var groups = new Dictionary<string, List<int>>();
            for (int i = 0; i < ParameterAndConstraintsValues.Rows.Count; i++)
            {
                DataRow row = ParameterAndConstraintsValues.Rows[i];
                if (row.RowState == DataRowState.Deleted || !DataUtilities.IsValidRowContents(row.ItemArray.ToList()))
                    continue;
                string key = string.Join("\u0001", SelectedConstraints.Select(c => row[c.ConstraintName].ToString().Trim().ToUpperInvariant()));
                if (!groups.ContainsKey(key))
                    groups[key] = new List<int>();
                groups[key].Add(i);
            }
            foreach (List<int> rows in groups.Values.Where(g => g.Count > 1))
            {
                overlappingIndexes.Add(rows);
                if (!isImport)
                {
                    emptyFields.Add("\n" + (count.ToString() + ".  ").PadLeft(8) + "Remove duplicate condition values in rows " + string.Join(", ", rows.Select(r => r + 1)));
                    count++;
                }
            }
            return count;
        }

        #endregion

        #region Value checks

        private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        /// <summary>Typed text for an integer: digits only, and ':' for a range.</summary>
        public bool IsValidInteger(string text, bool isRange)
        {
            return text != null && text.All(ch => char.IsDigit(ch) || (isRange && ch == ':'));
        }

        /// <summary>Typed text for a decimal: digits and '.', and ':' for a range.</summary>
        public bool IsValidDouble(string text, bool isRange)
        {
            return text != null && text.All(ch => char.IsDigit(ch) || ch == '.' || (isRange && ch == ':'));
        }

        /// <summary>Typed text for a boolean: letters of True or False only.</summary>
        public bool IsValidBool(string text)
        {
            return text != null && text.All(ch => "truefals".IndexOf(char.ToLowerInvariant(ch)) >= 0);
        }

        public bool IsValidIntegerInput(string text)
        {
            long value;
            return long.TryParse(text, NumberStyles.None, Culture, out value);
        }

        public bool IsValidDoubleInput(string text)
        {
            double value;
            return text != null && text.Count(ch => ch == '.') <= 1 && double.TryParse(text, NumberStyles.AllowDecimalPoint, Culture, out value);
        }

        /// <summary>"low:high" with two non-negative numbers and low below high.</summary>
        public bool IsValidRangeInput(string text)
        {
            return CheckRange(text, string.Empty, string.Empty) == DFXValidationError.DFM_NO_ERROR;
        }

        /// <summary>
        /// Checks one value for its type and operator. Empty values, values picked from a list and
        /// expressions over other parameters are not checked here.
        /// </summary>
        public DFXValidationError IsValidInputData(ValueType valueType, ParamType paramType, OperatorType op, string value, string minAllowed, string maxAllowed, bool isDisplayValue, bool isConfigExpression)
        {
            if (string.IsNullOrWhiteSpace(value) || op == OperatorType.DFX_IN || isDisplayValue)
                return DFXValidationError.DFM_NO_ERROR;
            value = value.Trim();
            double number;
            if (isConfigExpression && !double.TryParse(value, NumberStyles.Float, Culture, out number) && !value.Contains(':'))
                return DFXValidationError.DFM_NO_ERROR;
            switch (valueType)
            {
                case ValueType.DFM_INT:
                case ValueType.DFM_LONG:
                case ValueType.DFM_DOUBLE:
                    if (op == OperatorType.DFX_CHECK_RANGE)
                        return CheckRange(value, minAllowed, maxAllowed);
                    DFXValidationError error = CheckNumber(valueType, value, out number);
                    return error != DFXValidationError.DFM_NO_ERROR ? error : CheckLimits(number, minAllowed, maxAllowed);
                case ValueType.DFM_BOOL:
                    return new[] { "true", "false", "yes", "no" }.Contains(value.ToLowerInvariant()) ? DFXValidationError.DFM_NO_ERROR : DFXValidationError.DFM_BOOL_INVALID_VALUE;
                case ValueType.DFM_CSTRINGPTR:
                    return value.IndexOfAny(DataUtilities.GetInvalidCharsForDescription()) >= 0 ? DFXValidationError.DFM_STRING_INVALID_VALUE : DFXValidationError.DFM_NO_ERROR;
                default:
                    return DFXValidationError.DFM_NO_ERROR;
            }
        }

        private static DFXValidationError CheckNumber(ValueType valueType, string text, out double number)
        {
            number = 0;
            if (valueType == ValueType.DFM_DOUBLE)
            {
                if (text.Count(ch => ch == '.') > 1)
                    return DFXValidationError.DFM_DOUBLE_MULTIPLE_DECIMALS;
                return double.TryParse(text, NumberStyles.Float, Culture, out number) ? DFXValidationError.DFM_NO_ERROR : DFXValidationError.DFM_DOUBLE_INVALID_VALUE;
            }
            long whole;
            if (!long.TryParse(text, NumberStyles.AllowLeadingSign, Culture, out whole) || (valueType == ValueType.DFM_INT && (whole > int.MaxValue || whole < int.MinValue)))
                return valueType == ValueType.DFM_INT ? DFXValidationError.DFM_INT_INVALID_VALUE : DFXValidationError.DFM_LONG_INVALID_VALUE;
            number = whole;
            return DFXValidationError.DFM_NO_ERROR;
        }

        /// <summary>Values must be non-negative and within the minimum and maximum that are set.</summary>
        private static DFXValidationError CheckLimits(double number, string minAllowed, string maxAllowed)
        {
            double limit;
            if (number < 0
                || (!string.IsNullOrWhiteSpace(minAllowed) && double.TryParse(minAllowed, NumberStyles.Float, Culture, out limit) && number < limit)
                || (!string.IsNullOrWhiteSpace(maxAllowed) && double.TryParse(maxAllowed, NumberStyles.Float, Culture, out limit) && number > limit))
                return DFXValidationError.DFM_VALUE_NOT_IN_RANGE;
            return DFXValidationError.DFM_NO_ERROR;
        }

        private static DFXValidationError CheckRange(string text, string minAllowed, string maxAllowed)
        {
            if (text == null || !text.Contains(':'))
                return DFXValidationError.DFM_RANGE_NO_COLAN;
            string[] sides = text.Split(':');
            double low, high;
            if (sides.Length != 2 || !double.TryParse(sides[0].Trim(), NumberStyles.Float, Culture, out low) || !double.TryParse(sides[1].Trim(), NumberStyles.Float, Culture, out high))
                return DFXValidationError.DFM_RANGE_NO_VALUE_BOTH_SIDES;
            if (low >= high)
                return DFXValidationError.DFM_RANGE_LHS_GREATER_THAN_RHS;
            DFXValidationError error = CheckLimits(low, minAllowed, maxAllowed);
            return error != DFXValidationError.DFM_NO_ERROR ? error : CheckLimits(high, minAllowed, maxAllowed);
        }

        #endregion
    }
}
