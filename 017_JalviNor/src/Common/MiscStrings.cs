namespace JalviNor
{
    public static class MiscStrings
    {
        public const string csqlConnectRail_500 = "csqlConnectRail_500";
        public const string csEmpty = "csEmpty";
        public const string csSpace = "csSpace";
        public const string sqlSELECT_COST_MODEL_DETAIL = "sqlSELECT_COST_MODEL_DETAIL";
        public const string sqlSELECT_COST_MODEL_DETAIL_0 = "sqlSELECT_COST_MODEL_DETAIL_0";
        public const string f_Operation = "f_Operation";
        public const string f_Detail_Number = "f_Detail_Number";
        public const string f_Line_Type = "f_Line_Type";
        public const string f_Line_Number = "f_Line_Number";
        public const string f_VariableName = "f_VariableName";
        public const string f_DisplayName = "f_DisplayName";
        public const string f_ControlType = "f_ControlType";
        public const string f_UnitTime = "f_UnitTime";
        public const string f_UnitMeasure = "f_UnitMeasure";
        public const string f_Formula = "f_Formula";
        public const string f_AllowNegativeNumber = "f_AllowNegativeNumber";
        public const string f_AllowOverride = "f_AllowOverride";
        public const string f_EnableRange = "f_EnableRange";
        public const string f_Min = "f_Min";
        public const string f_Max = "f_Max";
        public const string f_Precision = "f_Precision";
        public const string f_DisplayRuleNote = "f_DisplayRuleNote";
        public const string f_UnitLabel = "f_UnitLabel";
        public const string f_IsOverridden = "f_IsOverridden";
        public const string f_Comment = "f_Comment";
        public const string f_OutputValue = "f_OutputValue";
        public const string Error_ControlTypeMismatch = "Error_ControlTypeMismatch";
        public const string Part = "Part";
        public const string Error_CostModelDetailRecord = "Error_CostModelDetailRecord";
        public const string Error_CostModelDetailFill = "Error_CostModelDetailFill";
        public const string sqlSTORE_PDF_COST_MODEL_DETAIL = "sqlSTORE_PDF_COST_MODEL_DETAIL";
        public const string P_LIST_COST_MODEL = "P_LIST_COST_MODEL";
        public const string sqlUPDATE_OUTPUT_VALUE = "sqlUPDATE_OUTPUT_VALUE";
        public const string f_Part_Number = "f_Part_Number";
        public const string f_Alternate_Key = "f_Alternate_Key";
        public const string f_Part_Version = "f_Part_Version";
        public const string f_Part_State = "f_Part_State";
        public const string f_Route = "f_Route";
        public const string Operation = "Operation";
        public const string Error_CostModelDetailUpdate = "Error_CostModelDetailUpdate";
        public const string FUNC_INPUT_SPEED_S_ = "FUNC_INPUT_SPEED_S_";
        public const string FUNC_INPUT_FEED_S_ = "FUNC_INPUT_FEED_S_";
        public const string FUNC_SPEED_TO_RPM_S_FT_MIN_ = "FUNC_SPEED_TO_RPM_S_FT_MIN_";
        public const string FUNC_INPUT_S_FT_ = "FUNC_INPUT_S_FT_";
        public const string sqlSELECT_VARIABLE_VALUE = "sqlSELECT_VARIABLE_VALUE";
    }
}
