namespace JalviNor
{
    public static class GlobalData
    {
        public const string DatabaseName = "Database";
        public const int StatusWorking = 1;
        public const int StatusNone = 0;
    }
}
