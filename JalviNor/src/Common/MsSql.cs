namespace JalviNor
{
    public static class MsSql
    {
        public const string SqlSelect = "SqlSelect";
    }
}
