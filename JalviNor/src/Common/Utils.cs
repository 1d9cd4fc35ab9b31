namespace JalviNor
{
    public static class Utils
    {
        // The end of a value that ConvertToDoubleQuotes has already quoted.
        public const string ValueSqlEnd = "";
        public const string IdErrorMsg = "IdErrorMsg";
        // The condition on the role name of TableUserRoles.
        public const string ValueSql = "Role = ";
    }
}
