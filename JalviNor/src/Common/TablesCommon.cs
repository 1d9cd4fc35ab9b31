namespace JalviNor
{
    public static class TablesCommon
    {
        public static class CompanyPolicy
        {
            public const string Bids = "Bids";
            public const string CommissionNotCompound = "CommissionNotCompound";
            public const string Forecast = "Forecast";
            public const string IncludeFringeOutside = "IncludeFringeOutside";
            public const string InclusiveMaterialsProfit = "InclusiveMaterialsProfit";
            public const string InclusiveMaterialsSGA = "InclusiveMaterialsSGA";
            public const string MarkupNoFringeOutside = "MarkupNoFringeOutside";
        }
    }
}
