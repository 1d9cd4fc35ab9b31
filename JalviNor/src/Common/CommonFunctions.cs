namespace JalviNor
{
    public static class CommonFunctions
    {
        public const string ActiveDatabaseCatalog = "Database";
        public const string CostModelProgramName = "CostModelProgramName";
    }
}
