namespace JalviNor
{
    public static class Settings
    {
        public const string CrcDatabaseCode = "CrcDatabaseCode";
        public const string TableCostModel = "TableCostModel";
        public const string TableCostModelLibrary = "TableCostModelLibrary";
        public const string FieldItemName = "FieldItemName";
        public const string FieldDescription = "FieldDescription";
        public const string FieldFamily = "FieldFamily";
        public const string FieldProcessCode = "FieldProcessCode";
        public const string FieldProcess = "FieldProcess";
        public const string FieldUnits = "FieldUnits";
        public const string FieldShowAsTool = "FieldShowAsTool";
        public const string FieldLaborType = "FieldLaborType";
        public const string FieldLaborTimeType = "FieldLaborTimeType";
        public const string FieldSetupType = "FieldSetupType";
        public const string FieldFormula = "FieldFormula";
        public const string FieldNote = "FieldNote";
        public const string FieldDateChanged = "FieldDateChanged";
        public const string FieldSplitModel = "FieldSplitModel";
        public const string MessageErrorReadingData = "MessageErrorReadingData";
        public const string MessageErrorReadingCostModel = "MessageErrorReadingCostModel";
        public const int IsDatabase = 0;
        public const int IsLibrary = 1;
        public const string MessageErrorReadingCostModelList = "MessageErrorReadingCostModelList";
        public const string SqlInsertCostModel = "SqlInsertCostModel";
        public const string MessageErrorAddingCostModel = "MessageErrorAddingCostModel";
        public const string TableCostModelSplit = "TableCostModelSplit";
        public const string MessageErrorReadingFamilyList = "MessageErrorReadingFamilyList";
        public const string FieldFamilyLevel2 = "FieldFamilyLevel2";
        public const string MessageErrorReadingProcessList = "MessageErrorReadingProcessList";
        public const string MessageErrorFillingCostModelTree = "MessageErrorFillingCostModelTree";
        public const string MessageNone = "MessageNone";
        public const string MessageErrorFillingCostModelFamilyTree = "MessageErrorFillingCostModelFamilyTree";
        public const string MessageErrorFillingCostModelFamilySubTree = "MessageErrorFillingCostModelFamilySubTree";
        public const int IsDatabaseAndLibrary = 2;
        public const string MessageItem = "MessageItem";
        public const string MessageAlreadyExist = "MessageAlreadyExist";
        public const string StoredProcedureCopyCostModel = "StoredProcedureCopyCostModel";
        public const string MessageErrorCopyingCostModel = "MessageErrorCopyingCostModel";
    }
}
