namespace JalviNor
{
    // Connection subkeys and fixed values read by name.
    public static class Database
    {
        public const string Nyad = "Nyad";
    }

    public static class Data
    {
        public const string GetBelbenexProdDatabase = "GetBelbenexProdDatabase";
        public const string VendorNotFoundVendorNumber = "VendorNotFoundVendorNumber";
    }
}
