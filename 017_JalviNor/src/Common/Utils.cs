namespace JalviNor
{
    public static class Utils
    {
        public const string ValueSqlEnd = "ValueSqlEnd";
        public const string IdErrorMsg = "IdErrorMsg";
        public const string ValueSql = "ValueSql";
    }
}
