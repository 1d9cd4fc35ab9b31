namespace JalviNor
{
    public static class MyStrings
    {
        public const string resString4088 = "Database";
        public const string resString13057 = "CostModelTable";
        public const string resString18230 = "LibraryCostModelTable";
        public const string resString18320 = "Number";
        public const string resString78482 = "Grid";
        public const string resString72325 = "SELECT RowTitle, ElementValue FROM ";
        public const string resString76756 = " WHERE TableName = ";
        public const string resString78491 = " AND ColumnTitle = ";
        public const string resString78534 = " ORDER BY RowTitle";
        public const string resString78577 = "RowTitle";
        public const string resString78594 = "ElementValue";
        public const string resString78619 = "resString78619";
        public const string resString78672 = "resString78672";
        public const string resString78703 = "INSERT INTO CostModelTableGrid (TableName, ColumnTitle, RowTitle, ElementValue) VALUES (";
        public const string resString78786 = ", ";
        public const string resString77904 = ")";
        public const string resString48941 = "resString48941";
        public const string resString76955 = "TableName = ";
        public const string resString11604 = "";
        public const string resString78795 = "CostModelTableGrid";
        public const string resString78832 = "SELECT ElementValue FROM ";
        public const string resString78889 = " ORDER BY RowTitle";
        public const string resString78938 = " AND RowTitle LIKE CONCAT(";
        public const string resString78987 = ", '%') ORDER BY RowTitle";
        public const string resString79038 = "resString79038";
        public const string resString79065 = "SELECT DISTINCT ColumnTitle FROM ";
        public const string resString79138 = " AND ColumnTitle LIKE CONCAT(";
        public const string resString69301 = ", '%')";
        public const string resString79193 = "resString79193";
        public const string resString79226 = "SELECT DISTINCT RowTitle FROM ";
        public const string resString79293 = "resString79293";
        public const string resString79330 = "This item (";
        public const string resString79369 = ") not found.";
        public const string resString79404 = "resString79404";
        public const string resString79433 = " AND RowTitle = ";
    }
}
