namespace JalviNor
{
    public static class DatabaseCommon
    {
        public const string WhereSql = " WHERE ";
        public const string FromSql = " FROM ";
        public const string Equal = " = ";
        public const string SingleQuotes = "'";
        public const string AndSql = " AND ";
        public const string SelectSql = "SELECT ";
        public const string ColumnSortAsc = " ORDER BY ";
        public const string InsertSql = "INSERT INTO ";
        public const string WordValues = " VALUES ";
        public const string ParenthesesLeft = "(";
        public const string Comma = ", ";
        public const string ParenthesesRight = ")";
        public const string NewLineSqlOne = " ";
        public const string AndValue = " = ";
        public const string No = "No";
        public const string UpdateSql = "UPDATE ";
        public const string Yes = "Yes";
        public const string CommonDatabase = "Database";
        public const string Parentheses = " (";
    }
}
