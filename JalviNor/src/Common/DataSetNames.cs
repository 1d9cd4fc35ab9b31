namespace JalviNor
{
    public static class DataSetNames
    {
        public const string MillTime = "Database";
        public const string OperationNotes = "PartDetail";
    }
}
