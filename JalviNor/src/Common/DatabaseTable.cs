namespace JalviNor
{
    public static class DatabaseTable
    {
        public const string CustomFieldList = "CustomFieldList";
        public const string PolicyTable = "device_company_policy";
        public const string CustomFields = "CustomFields";
        public const string PolicyToolMaterial = "PolicyToolMaterial";
    }
}
