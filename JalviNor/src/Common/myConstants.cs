namespace JalviNor
{
    public static class myConstants
    {
        public const string NAME_MAIN_DATABASE = "Database";
        public const string DATABASE_TABLE_CUTTERS = "Cutters";
        public const string DATABASE_TABLE_POWER_DRILL = "LibraryCutters";
    }
}
