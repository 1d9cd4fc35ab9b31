namespace JalviNor
{
    // The key and shown columns of the database browser's kinds, as their table classes name them.
    public static class MyColumn
    {
        public const string CostModelDescription = "ItemName";
        public const string NumberCode = "ItemNumber";
        public const string Description = "Description";
        public const string Code = "ItemName";
        public const string WorkCenterNumber = "WorkCenterNumber";
        public const string ProcessNumber = "ProcessNumber";
    }
}
