namespace JalviNor
{
    public static class MTGlobals
    {
        // Unit labels, indexed by the Label_ numbers of UnitConversion (0..33) and the time labels below.
        public static readonly string[] LabelList = { "piece", "stock", "each", "unit", "in", "ft", "mm", "cm", "m", "sqin", "sqft", "sqmm", "sqcm", "sqm", "cuin", "cuft", "cumm", "cucm", "cum", "oz", "lb", "g", "kg", "lbcuin", "gcucm", "kgcucm", "lbft", "kgm", "gallon", "liter", "sqftgallon", "sqmliter", "hp", "kw", "hour", "minute", "second", "h", "mn", "s" };
        public const int Label_hour = 34;
        public const int Label_minute = 35;
        public const int Label_second = 36;
        public const int Label_h = 37;
        public const int Label_mn = 38;
        public const int Label_s = 39;
        public const string ModelSelectionID = "Database";
        public const string NO_LICENSE_KEY = "NO_LICENSE_KEY";
        public const string CHECK_DIGITS_WRONG = "CHECK_DIGITS_WRONG";
        public const string CONSTANT_KEY = "CONSTANT_KEY";
        public const string LICENSEKEY_CHECK_ERROR = "LICENSEKEY_CHECK_ERROR";
        public const string LICENSE_CODE_OUTOFDATE = "LICENSE_CODE_OUTOFDATE";
        public const string LICENSE_CHECK_ERROR = "LICENSE_CHECK_ERROR";
        public const string LICENSE_NOT_APPLICABLE = "LICENSE_NOT_APPLICABLE";
        public const string SQL_REQUIRED_VERSION = "SQL_REQUIRED_VERSION";
        public const string SQL_MAY_NEED_CHANGE = "SQL_MAY_NEED_CHANGE";
        public const string LICENSE_OPT_1A = "LICENSE_OPT_1A";
        public const string CONFIGURATION_NAME = "CONFIGURATION_NAME";
        public const string VACMANAGER_NAME = "VACMANAGER_NAME";
        public const string TIMEFINANCIALSCONTROLPAYROLL_NAME = "TIMEFINANCIALSCONTROLPAYROLL_NAME";
        public const string FOLDERSEPARATED_NAME = "FOLDERSEPARATED_NAME";
        public const string BLTCSASSEMBLY_NAME = "BLTCSASSEMBLY_NAME";
        public const string SQLDEFAULT_NAME = "SQLDEFAULT_NAME";
        public const string CONFIGURATION_SHORTNAME = "CONFIGURATION_SHORTNAME";
    }
}
