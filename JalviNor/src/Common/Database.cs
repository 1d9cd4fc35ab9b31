namespace JalviNor
{
    // Connection subkeys and fixed values read by name.
    public static class Database
    {
        public const string Nyad = "Database";
    }

    public static class Data
    {
        public const string GetBelbenexProdDatabase = "Database";
        public const string VendorNotFoundVendorNumber = "VendorNotFoundVendorNumber";
    }
}
