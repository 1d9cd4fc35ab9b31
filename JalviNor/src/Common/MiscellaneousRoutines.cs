namespace JalviNor
{
    public static class MiscellaneousRoutines
    {
        public const string iMRPDatabaseType = "Database";
    }
}
