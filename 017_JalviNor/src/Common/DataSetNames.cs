namespace JalviNor
{
    public static class DataSetNames
    {
        public const string MillTime = "MillTime";
        public const string OperationNotes = "OperationNotes";
    }
}
