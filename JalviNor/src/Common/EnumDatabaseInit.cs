namespace JalviNor
{
    public static class EnumDatabaseInit
    {
        public const string MetalTester = "MetalTester";
    }
}
