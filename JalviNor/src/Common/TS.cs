namespace JalviNor
{
    public static class TS
    {
        public static class Main
        {
            public const string AlternateKeyDefault = PartTotal.DefaultAlternateKey;
        }
        public static class PartRoute
        {
            public const string RouteDefault = StringFunctions.FirstRoute;
        }
        public static class Table
        {
            public const string PartDetailMill = "PartDetailMill";
        }
    }
}
