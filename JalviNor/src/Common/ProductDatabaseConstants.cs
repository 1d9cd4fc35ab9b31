namespace JalviNor
{
    // Where the templates and their part types are kept: the Template table (also the
    // connection subkey), its TemplateName field, and the part type table Template + "Type".
    public static class ProductDatabaseConstants
    {
        public static class Root
        {
            public const string UnivDatabaseKey = "Template";
        }
        public static class CommonNameSet
        {
            public const string ReferenceType = "TemplateType";
            public const string TemplateListTable = "TemplateName";
            public const string TemplateTablesSectionKey = "Template";
            public const string TemplateTypeSuffix = "Type";
        }
    }
}
