namespace JalviNor
{
    public static class DefaultValues
    {
        public const string DefaultAlternateKey = PartTotal.DefaultAlternateKey;
        public const string DefaultRoute = StringFunctions.FirstRoute;
    }
}
