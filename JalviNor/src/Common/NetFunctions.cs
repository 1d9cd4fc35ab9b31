namespace JalviNor
{
    public static class NetFunctions
    {
        public static string GetCurrentMethod() => "GetCurrentMethod";
    }
}
