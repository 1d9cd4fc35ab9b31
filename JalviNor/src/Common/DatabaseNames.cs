namespace JalviNor
{
    public static class DatabaseNames
    {
        public const string MTEST10Database = "Database";
    }
}
