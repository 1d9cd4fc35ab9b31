namespace JalviNor
{
    public static class EntitlementMgr
    {
        public const int SentinelLDK = 1;
    }
}
