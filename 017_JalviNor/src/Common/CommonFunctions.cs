namespace JalviNor
{
    public static class CommonFunctions
    {
        public const string ActiveDatabaseCatalog = "ActiveDatabaseCatalog";
        public const string CostModelProgramName = "CostModelProgramName";
    }
}
