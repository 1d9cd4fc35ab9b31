namespace JalviNor
{
    public static class ApplicationConstants
    {
        public const string DatabaseTypeSql = "Database";
    }
}
