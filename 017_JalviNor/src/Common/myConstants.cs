namespace JalviNor
{
    public static class myConstants
    {
        public const string NAME_MAIN_DATABASE = "NAME_MAIN_DATABASE";
        public const string DATABASE_TABLE_CUTTERS = "DATABASE_TABLE_CUTTERS";
        public const string DATABASE_TABLE_POWER_DRILL = "DATABASE_TABLE_POWER_DRILL";
    }
}
