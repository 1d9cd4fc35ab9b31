namespace JalviNor
{
    public static class Main
    {
        public const string CompanyCode = "PartDetailMill";
    }
}
