namespace JalviNor
{
    public static class OneTimeLock
    {
        public const string ACTIVATE = "ACTIVATE";
    }
}
