namespace JalviNor
{
    public static class CommonNet
    {
        public const string Database = "Database";
        public const string DefaultPlant = "Main";
        public const string DefaultRoute = StringFunctions.FirstRoute;
        public const string DefaultAlternateKey = PartTotal.DefaultAlternateKey;
    }
}
