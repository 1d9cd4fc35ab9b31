namespace JalviNor
{
    public static class Settings
    {
        public const string CrcDatabaseCode = "Database";
        public const string TableCostModel = "CostModel";
        public const string TableCostModelLibrary = "LibraryCostModel";
        public const string FieldItemName = "ItemName";
        public const string FieldDescription = "Description";
        public const string FieldFamily = "Family";
        public const string FieldProcessCode = "ProcessCode";
        public const string FieldProcess = "Process";
        public const string FieldUnits = "Units";
        public const string FieldShowAsTool = "ShowAsTool";
        public const string FieldLaborType = "LaborType";
        public const string FieldLaborTimeType = "LaborTimeType";
        public const string FieldSetupType = "SetupType";
        public const string FieldFormula = "Formula";
        public const string FieldNote = "Note";
        public const string FieldDateChanged = "DateChanged";
        public const string FieldSplitModel = "SplitModel";
        public const string MessageErrorReadingData = "MessageErrorReadingData";
        public const string MessageErrorReadingCostModel = "MessageErrorReadingCostModel";
        public const int IsDatabase = 0;
        public const int IsLibrary = 1;
        public const string MessageErrorReadingCostModelList = "MessageErrorReadingCostModelList";
        public const string SqlInsertCostModel = "INSERT INTO CostModel (ItemName, Description, Family, ProcessCode, Process, Units, ShowAsTool, LaborType, LaborTimeType, SetupType, Formula, Note, SplitModel, InLibraryFlag, DateChanged) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, @DateChanged)";
        public const string MessageErrorAddingCostModel = "MessageErrorAddingCostModel";
        public const string TableCostModelSplit = "CostModelSplit";
        public const string MessageErrorReadingFamilyList = "MessageErrorReadingFamilyList";
        public const string FieldFamilyLevel2 = "FamilyLevel2";
        public const string MessageErrorReadingProcessList = "MessageErrorReadingProcessList";
        public const string MessageErrorFillingCostModelTree = "MessageErrorFillingCostModelTree";
        public const string MessageNone = "MessageNone";
        public const string MessageErrorFillingCostModelFamilyTree = "MessageErrorFillingCostModelFamilyTree";
        public const string MessageErrorFillingCostModelFamilySubTree = "MessageErrorFillingCostModelFamilySubTree";
        public const int IsDatabaseAndLibrary = 2;
        public const string MessageItem = "This item (";
        public const string MessageAlreadyExist = ") will be overwritten if you continue?";
        public const string StoredProcedureCopyCostModel = "CostModelCopy";
        public const string MessageErrorCopyingCostModel = "MessageErrorCopyingCostModel";
    }
}
