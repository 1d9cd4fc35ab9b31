namespace JalviNor
{
    public static class MyTableInformation
    {
        public const string TableTemplateMap = "TemplateMap";
        public const string TableTemplateMapLibrary = "LibraryTemplateMap";
    }
}
