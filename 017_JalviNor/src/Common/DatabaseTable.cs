namespace JalviNor
{
    public static class DatabaseTable
    {
        public const string CustomFieldList = "CustomFieldList";
        public const string PolicyTable = "PolicyTable";
        public const string CustomFields = "CustomFields";
        public const string PolicyToolMaterial = "PolicyToolMaterial";
    }
}
