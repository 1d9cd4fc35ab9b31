namespace JalviNor
{
    public static class MTTemplateSqlConstants
    {
        public const string GetPartTypeSql = "GetPartTypeSql";
        public const string FieldFace1 = "FieldFace1";
        public const string FieldFace2 = "FieldFace2";
        public const string FieldFace3 = "FieldFace3";
        public const string FieldFace4 = "FieldFace4";
        public const string FieldFace5 = "FieldFace5";
        public const string FieldFace6 = "FieldFace6";
        public const string InsertTemplateSql = "InsertTemplateSql";
        public const string UpdateTemplateSql = "UpdateTemplateSql";
        public const string GetDistinctPartTypeSql = "GetDistinctPartTypeSql";
        public const string FieldPartType = "FieldPartType";
        public const string GetPartTypeCountSql = "GetPartTypeCountSql";
    }
}
