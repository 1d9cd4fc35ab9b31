/*
 * Saves and looks up one TemplateFeature row, which links a template name to a part type and a
 * feature type. Both methods build SQL text from the three properties and hand it to a new Table
 * helper.
 */
namespace JalviNor.Tables
{
    public class TableTemplateFeature
    {
        public TableTemplateFeature() { }
        public string TemplateName { get; set; }
        public int PartType { get; set; }
        public int FeatureType { get; set; }


        public bool SaveData(bool setIsNew)
        {
            string param_1_sql = StringFunctions.ConvertToDoubleQuotes(TemplateName);

            // Store record in table
            string sqlPreString;
            // The quoted name and the two integers fill {0}, {1} and {2}, so the insert and the
            // update both use the same three values.
            if (setIsNew) sqlPreString = "INSERT INTO TemplateFeature (TemplateName,PartType,FeatureType) " + "VALUES ({0},{1},{2})";
            else sqlPreString = "UPDATE TemplateFeature SET TemplateName={0},PartType={1},FeatureType={2} " + "WHERE TemplateName={0} AND PartType={1} AND FeatureType={2}";

            string sql = string.Format(sqlPreString, param_1_sql, PartType, FeatureType);

            Table table = new Table();
            // Returns the success that StoreData reports.
            if (!table.StoreData("TemplateFeature", string.Empty, sql))
                return false;
            return true;
        }

        public bool Find()
        {
            string param_1_sql = StringFunctions.ConvertToDoubleQuotes(TemplateName);
            string sqlPreString = "Select * FROM TemplateFeature WHERE TemplateName={0} AND PartType={1} AND FeatureType={2}";
            string sql = string.Format(sqlPreString, param_1_sql, PartType, FeatureType);
            Table table = new Table();
            // Found means the count for this exact name, part type and feature type combination is
            // above zero.
            if(table.GetSqlCount("TemplateFeature", sql) <= 0)
                return false;
            return true;
        }
    }
}
