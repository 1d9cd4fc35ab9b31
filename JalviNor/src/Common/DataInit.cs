namespace JalviNor
{
    public static class DataInit
    {
        public const string DataServerName = "Database";
    }
}
