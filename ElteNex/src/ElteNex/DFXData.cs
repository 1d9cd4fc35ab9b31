using System.Collections.Generic;
using System.ComponentModel;

namespace ElteNex
{
    /// <summary>
    /// Value types as the host reports them through GetExpressionValueAndParamType; the numbers
    /// are those of ValueType (1, 2 integer, 3 bool, 4 decimal).
    /// </summary>
    public enum eParamExpress
    {
        ParamTypeNone = ValueType.DFM_NOTYPE,
        ParamTypeInteger = ValueType.DFM_INT,
        ParamTypeLong = ValueType.DFM_LONG,
        ParamTypeBool = ValueType.DFM_BOOL,
        ParamTypeDouble = ValueType.DFM_DOUBLE
    }

    public enum ConstraintValueTypeEnum
    {
        BOOLEAN_TYPE = ValueType.DFM_BOOL
    }

    /// <summary>
    /// Base of the rows of the parameter, condition, filter and additional-info grids; raises
    /// PropertyChanged so the grids show values set from code.
    /// </summary>
    public class DFXParameterBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>A parameter the host offers: its name and optional symbol.</summary>
    public class DFXDisplayParam
    {
        public string Name { get; set; }
        public string Symbol { get; set; }
    }

    /// <summary>
    /// A validation parameter: the expression it reads, its operator and the values set for it.
    /// </summary>
    public class DFXParameterExpression : DFXParameterBase
    {
        private string paramName = string.Empty, paramExpression = string.Empty, paramOperator = string.Empty;
        public string ParamName { get { return paramName; } set { Set(ref paramName, value, nameof(ParamName)); } }
        public string ParamExpression { get { return paramExpression; } set { Set(ref paramExpression, value, nameof(ParamExpression)); } }
        public string ParamOperator { get { return paramOperator; } set { Set(ref paramOperator, value, nameof(ParamOperator)); } }
        public bool Validate { get; set; } = true;
        public string RecommendedValue { get; set; } = string.Empty;
        public string AlertValue { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public string MinAllowedValue { get; set; } = string.Empty;
        public string MaxAllowedValue { get; set; } = string.Empty;
        public List<string> AllowedOperators { get; set; } = new List<string>();
        public List<string> AllowedConfigParams { get; set; } = new List<string>();
        public string AdditionalInfo { get; set; } = string.Empty;
        public bool ConsiderAlertValue { get; set; }
        public bool UseCommonOperator { get; set; } = true;
        public bool IsDefaultValue { get; set; }
        public string DisplayUnit { get; set; }
    }

    /// <summary>
    /// A condition parameter as chosen in the Parameters stage (one column of the values table).
    /// </summary>
    public class DFXConstraintData : DFXParameterBase
    {
        private string constraintName = string.Empty, constraintExpression = string.Empty, selectedOperator = string.Empty;
        public string ConstraintName { get { return constraintName; } set { Set(ref constraintName, value, nameof(ConstraintName)); } }
        public string ConstraintExpression { get { return constraintExpression; } set { Set(ref constraintExpression, value, nameof(ConstraintExpression)); } }
        public string ConstraintSelectedOpearator { get { return selectedOperator; } set { Set(ref selectedOperator, value, nameof(ConstraintSelectedOpearator)); } }
        /// <summary>Expression with the symbol, as "Entity.Name(Symbol)".</summary>
        public string ConstraintWithSymbolName { get; set; } = string.Empty;
        public string ParamNamewithoutSymbol { get; set; } = string.Empty;
        public bool Status { get; set; } = true;
        public ValueType ConstraintValueType { get; set; }
        public int ParamType { get; set; }
        public string MinAllowedValue { get; set; } = string.Empty;
        public string MaxAllowedValue { get; set; } = string.Empty;
        public List<string> AllowedOperators { get; set; } = new List<string>();
        public List<string> ConstraintSupportedOperators { get; set; } = new List<string>();
        public List<string> Values { get; set; }
        public string DisplayUnit { get; set; }
        public bool AllowDefault { get; set; } = true;
        public bool UseCommonOperator { get; set; } = true;
        public bool ShowAlertInstance { get; set; }
    }

    /// <summary>
    /// A constraint as stored in a rule, and the details the host gives for a parameter
    /// expression (type, status, values, dependent parameters).
    /// </summary>
    public class DFXParameterConstraint
    {
        public string Name { get; set; } = string.Empty;
        public string ParamExp { get; set; } = string.Empty;
        public int ConstraintValueType { get; set; }
        public int ParamType { get; set; }
        public int SelectedOperator { get; set; }
        public string SelectedValue { get; set; } = string.Empty;
        public bool Status { get; set; } = true;
        /// <summary>A DFXParamStatus value.</summary>
        public int ParamStatus { get; set; }
        public string MinAllowedValue { get; set; } = string.Empty;
        public string MaxAllowedValue { get; set; } = string.Empty;
        public List<string> AllowedOperators { get; set; } = new List<string>();
        public List<string> SupportedOperators { get; set; } = new List<string>();
        public List<string> Values { get; set; }
        public List<string> DisplayValues { get; set; }
        public List<DFXParameterConstraint> DependentParamList { get; set; }
        public bool AllowDefault { get; set; } = true;
        public bool UseCommonOperator { get; set; } = true;
        public bool ShowAlertInstance { get; set; }
        public bool IsDefaultValue { get; set; }
    }

    public class DFXFilterParameter : DFXParameterBase
    {
        private string paramExpression = string.Empty, paramOperator = string.Empty, paramValue = string.Empty;
        private List<string> supportedOperators = new List<string>();
        public string ParamExpression { get { return paramExpression; } set { Set(ref paramExpression, value, nameof(ParamExpression)); } }
        public string ParamOperator { get { return paramOperator; } set { Set(ref paramOperator, value, nameof(ParamOperator)); } }
        public string ParamValue { get { return paramValue; } set { Set(ref paramValue, value, nameof(ParamValue)); } }
        public List<string> SupportedOperators { get { return supportedOperators; } set { Set(ref supportedOperators, value, nameof(SupportedOperators)); } }
        public bool Status { get; set; } = true;
    }

    public class DFXAdditionalInfoParam : DFXParameterBase
    {
        private string paramName = string.Empty, paramExpression = string.Empty;
        public string ParamName { get { return paramName; } set { Set(ref paramName, value, nameof(ParamName)); } }
        public string ParamExpression { get { return paramExpression; } set { Set(ref paramExpression, value, nameof(ParamExpression)); } }
        public bool Status { get; set; } = true;
    }

    /// <summary>One row of rule values: the constraints, expressions, filters and infos.</summary>
    public class DFXRuleParameter
    {
        public List<DFXParameterConstraint> Constraints { get; set; } = new List<DFXParameterConstraint>();
        public List<DFXParameterExpression> Expressions { get; set; } = new List<DFXParameterExpression>();
        public List<DFXFilterParameter> FilterParams { get; set; } = new List<DFXFilterParameter>();
        public List<DFXAdditionalInfoParam> AdditionalInfoParams { get; set; } = new List<DFXAdditionalInfoParam>();
    }

    /// <summary>A column of the values table shown on the Values stage, with its active state.</summary>
    public class SelectedParameter
    {
        public string Name { get; set; }
        public bool Active { get; set; } = true;
    }

    /// <summary>A listed value with its display unit; the list shows DispValueInfo.</summary>
    public class DFXValueInfo
    {
        public string valueName;
        public string displayUnit;

        public DFXValueInfo(string valueName, string displayUnit)
        {
            this.valueName = valueName;
            this.displayUnit = displayUnit;
        }

        public string ValueName { get { return valueName; } }
        public string DispValueInfo { get { return string.IsNullOrEmpty(displayUnit) ? valueName : valueName + " " + displayUnit; } }
    }

    /// <summary>The rule as handed to and from the host.</summary>
    public class RuleData
    {
        public string RuleName { get; set; } = string.Empty;
        public string RuleDescription { get; set; } = string.Empty;
        public string RuleSummary { get; set; } = string.Empty;
        public string Module { get; set; } = string.Empty;
        public string ModuleCategory { get; set; } = string.Empty;
        public string RuleType { get; set; } = string.Empty;
        public string Feature { get; set; } = string.Empty;
        public string DistFeature { get; set; } = string.Empty;
        public string Object1 { get; set; } = string.Empty;
        public string Object2 { get; set; } = string.Empty;
        public string Criticality { get; set; } = string.Empty;
        public string ValidationType { get; set; } = string.Empty;
        public string HelpFilePath { get; set; } = string.Empty;
        public string GroupInstance { get; set; } = string.Empty;
        public bool HighlightFeature { get; set; }
        public bool ConsiderAlertValue { get; set; }
        public bool AllowEditingInConfigMode { get; set; }
        public bool AllowDefault { get; set; }
        public bool UseLabel { get; set; }
        public bool IsFrozeConfig { get; set; }
        public List<string> UserImages { get; set; } = new List<string>();
        /// <summary>Parameter name to the methods chosen for it.</summary>
        public Dictionary<string, string> ParamMethodMappingList { get; set; } = new Dictionary<string, string>();
        public List<DFXParameterExpression> Parameters { get; set; } = new List<DFXParameterExpression>();
        /// <summary>Row 0 holds the default values, each later entry one row of values.</summary>
        public List<DFXRuleParameter> RuleParameters { get; set; } = new List<DFXRuleParameter>();
    }
}
