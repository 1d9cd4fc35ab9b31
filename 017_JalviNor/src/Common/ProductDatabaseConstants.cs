namespace JalviNor
{
    public static class ProductDatabaseConstants
    {
        public static class Root
        {
            public const string UnivDatabaseKey = "UnivDatabaseKey";
        }
        public static class CommonNameSet
        {
            public const string ReferenceType = "ReferenceType";
            public const string TemplateListTable = "TemplateListTable";
            public const string TemplateTablesSectionKey = "TemplateTablesSectionKey";
            public const string TemplateTypeSuffix = "TemplateTypeSuffix";
        }
    }
}
