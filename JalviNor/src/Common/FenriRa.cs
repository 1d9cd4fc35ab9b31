namespace JalviNor
{
    public static class FenriRa
    {
        public static class DatabaseType
        {
            public const string FieldEngineerFE = "Database";
        }
        public static class TableName
        {
            public const string TableGageFrequency = "TableGageFrequency";
            public const string TableGageFrequencyLibrary = "TableGageFrequencyLibrary";
            public const string TableIQLayoutList = "TableIQLayoutList";
        }
        public static class FunctionName
        {
            public const string TableGageFrequencyCopy = "TableGageFrequencyCopy";
            public const string TableGageFrequencyFillFamilyCombo = "TableGageFrequencyFillFamilyCombo";
            public const string TableGageFrequencyFillTreeAlpha = "TableGageFrequencyFillTreeAlpha";
            public const string TableGageFrequencyFillTreeFamily = "TableGageFrequencyFillTreeFamily";
            public const string TableGageFrequencyFillTreeFamilySub = "TableGageFrequencyFillTreeFamilySub";
            public const string TableGageFrequencyGetData = "TableGageFrequencyGetData";
            public const string TableGageFrequencySaveData = "TableGageFrequencySaveData";
            public const string TableIQBuilderFillTreeSingle = "TableIQBuilderFillTreeSingle";
        }
        public static class StoredProcedure
        {
            public const string TableGageFrequencyCopy = "TableGageFrequencyCopy";
        }
    }
}
