namespace JalviNor
{
    public static class DatabaseTables
    {
        public const string PartTotal = "PartTotal";
        public const string PartOperationTotal = "To_Part_Total_Operation";   // where TablePartTotalOperation keeps them
    }
}
