namespace JalviNor
{
    public static class DatabaseTables
    {
        public const string PartTotal = "PartTotal";
        public const string PartOperationTotal = "PartOperationTotal";
    }
}
