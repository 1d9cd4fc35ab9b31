namespace JalviNor
{
    public static class DataStores
    {
        public const string DatabaseCodeOffline = "Database";
    }
}
