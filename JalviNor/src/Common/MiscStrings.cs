namespace JalviNor
{
    public static class MiscStrings
    {
        public const string csqlConnectRail_500 = "Database";
        public const string csEmpty = "";
        public const string csSpace = " ";
        public const string sqlSELECT_COST_MODEL_DETAIL = "SELECT * FROM PartDetailCostModelDetail WHERE PartNumber = {0} AND AlternateKey = {1} AND Version = {2} AND State = {3} AND Route = {4} AND Operation = {5} AND DetailNumber = {6} ORDER BY LineType, LineNumber";
        public const string sqlSELECT_COST_MODEL_DETAIL_0 = "SELECT * FROM PartDetailCostModelDetail WHERE PartNumber = {0} AND AlternateKey = {1} AND Version = {2} AND State = {3} AND Route = {4} AND Operation = 0 ORDER BY DetailNumber, LineType, LineNumber";
        public const string f_Operation = "Operation";
        public const string f_Detail_Number = "DetailNumber";
        public const string f_Line_Type = "LineType";
        public const string f_Line_Number = "LineNumber";
        public const string f_VariableName = "VariableName";
        public const string f_DisplayName = "DisplayName";
        public const string f_ControlType = "ControlType";
        public const string f_UnitTime = "UnitTime";
        public const string f_UnitMeasure = "UnitMeasure";
        public const string f_Formula = "Formula";
        public const string f_AllowNegativeNumber = "AllowNegative";
        public const string f_AllowOverride = "AllowOverride";
        public const string f_EnableRange = "EnableRange";
        public const string f_Min = "RangeMin";
        public const string f_Max = "RangeMax";
        public const string f_Precision = "Precision";
        public const string f_DisplayRuleNote = "DisplayRule";
        public const string f_UnitLabel = "UnitLabel";
        public const string f_IsOverridden = "IsOverwritten";
        public const string f_Comment = "Note";
        public const string f_OutputValue = "OutputValue";
        public const string Error_ControlTypeMismatch = "Control type fix: Variable £{0}£ Formula £{1}£ Specified type: £{2}£";
        public const string Part = "Part";
        public const string Error_CostModelDetailRecord = "Error_CostModelDetailRecord";
        public const string Error_CostModelDetailFill = "Error_CostModelDetailFill";
        public const string sqlSTORE_PDF_COST_MODEL_DETAIL = "PartDetailCostModelDetail_Store";
        public const string P_LIST_COST_MODEL = "@CostModelDetailList";
        public const string sqlUPDATE_OUTPUT_VALUE = "PartDetailCostModelDetail_UpdateOutputValue";
        public const string f_Part_Number = "PartNumber";
        public const string f_Alternate_Key = "AlternateKey";
        public const string f_Part_Version = "Version";
        public const string f_Part_State = "State";
        public const string f_Route = "Route";
        public const string Operation = "Operation";
        public const string Error_CostModelDetailUpdate = "Error_CostModelDetailUpdate";
        public const string FUNC_INPUT_SPEED_S_ = "SPEED";
        public const string FUNC_INPUT_FEED_S_ = "FEED";
        public const string FUNC_SPEED_TO_RPM_S_FT_MIN_ = "TAPSPEED";
        public const string FUNC_INPUT_S_FT_ = "TAPLOOKUP";
        public const string sqlSELECT_VARIABLE_VALUE = "SELECT OutputValue FROM PartDetailCostModelDetail WHERE PartNumber = {0} AND AlternateKey = {1} AND Version = {2} AND State = {3} AND Route = {4} AND Operation = {5} AND DetailNumber = {6} AND VariableName = {7}";
    }
}
