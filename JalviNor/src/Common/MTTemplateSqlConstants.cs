namespace JalviNor
{
    // SQL of the template part types: {0} table or quoted template name as the callers pass them.
    public static class MTTemplateSqlConstants
    {
        public const string GetPartTypeSql = "SELECT * FROM {0} WHERE TemplateName = {1} AND PartType = {2}";
        public const string GetDistinctPartTypeSql = "SELECT DISTINCT PartType FROM {0} WHERE TemplateName = {1} ORDER BY PartType";
        public const string GetPartTypeCountSql = "SELECT COUNT(*) FROM " + ProductDatabaseConstants.CommonNameSet.ReferenceType + " WHERE TemplateName = {0} AND PartType = {1}";
        public const string InsertTemplateSql = "INSERT INTO " + ProductDatabaseConstants.CommonNameSet.ReferenceType +
            " (TemplateName, PartType, Face1, Face2, Face3, Face4, Face5, Face6) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})";
        public const string UpdateTemplateSql = "UPDATE " + ProductDatabaseConstants.CommonNameSet.ReferenceType +
            " SET Face1 = {2}, Face2 = {3}, Face3 = {4}, Face4 = {5}, Face5 = {6}, Face6 = {7} WHERE TemplateName = {0} AND PartType = {1}";
        public const string FieldPartType = "PartType";
        public const string FieldFace1 = "Face1";
        public const string FieldFace2 = "Face2";
        public const string FieldFace3 = "Face3";
        public const string FieldFace4 = "Face4";
        public const string FieldFace5 = "Face5";
        public const string FieldFace6 = "Face6";
    }
}
