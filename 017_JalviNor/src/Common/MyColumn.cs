namespace JalviNor
{
    public static class MyColumn
    {
        public const string CostModelDescription = "CostModelDescription";
        public const string NumberCode = "NumberCode";
        public const string Description = "Description";
        public const string Code = "Code";
        public const string WorkCenterNumber = "WorkCenterNumber";
        public const string ProcessNumber = "ProcessNumber";
    }
}
