namespace JalviNor
{
    public static class MyTableInformation
    {
        public const string TableTemplateMap = "TableTemplateMap";
        public const string TableTemplateMapLibrary = "TableTemplateMapLibrary";
    }
}
