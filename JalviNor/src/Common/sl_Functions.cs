namespace JalviNor
{
    public static class sl_Functions
    {
        public static class CommonConstants
        {
            public const string MTCompanyDevicesTable = DatabaseTable.PolicyTable;
        }
    }
}
