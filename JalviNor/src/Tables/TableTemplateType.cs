/*
 * Reads, writes and lists template part-type records, each holding a template name, a part type
 * number and six integer face values, using SQL Server and SQL format strings. The physical table
 * name is resolved through Table.InDatabaseOrLibrary, suffixed, and cached in TableName, where the
 * reading methods use it. SaveData and DeleteRecords do not use that name and instead hand
 * formatted SQL to Table under the reference type. CreateRecords saves a new part-type row with
 * every face set to 1. It then adds a feature row and an empty rule row for each fixed feature of
 * that part type.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Microsoft.Data.SqlClient;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace JalviNor.Tables
{
    public class TableTemplateType
    {
        public TableTemplateType()
        {
            // The databaseInit field initializer runs before this constructor body, so it is
            // already set here. Each query method opens its own connection with this string.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(ProductDatabaseConstants.Root.UnivDatabaseKey);
        }
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// Stays null until first resolved. GetData and CreateRecords only resolve it when it is
        /// empty, so a later call with a different template name keeps the first name.
        /// FillPartTypeCombo overwrites it on every call.
        /// </summary>
        private string TableName { get; set; }

        public string TemplateName { get; set; }
        public int PartType { get; set; }

        public int Face1 { get; set; }
        public int Face2 { get; set; }
        public int Face3 { get; set; }
        public int Face4 { get; set; }
        public int Face5 { get; set; }
        public int Face6 { get; set; }

        /// <summary>
        /// Returns false when the template table cannot be found or the query throws. Zero rows
        /// still returns true but leaves every property unchanged, including TemplateName and
        /// PartType. With several rows, the last row read wins.
        /// </summary>
        public bool GetData(string setTemplateName, int setPartType)
        {
            if (string.IsNullOrEmpty(TableName))
            {
                Table utableTemplate = new Table();

                TableName = utableTemplate.InDatabaseOrLibrary(
                    ProductDatabaseConstants.Root.UnivDatabaseKey
                    , ProductDatabaseConstants.CommonNameSet.TemplateTablesSectionKey
                    , ProductDatabaseConstants.CommonNameSet.TemplateListTable
                    , setTemplateName, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
                // The template-type table name is the resolved template table name followed by
                // this suffix.
                TableName = TableName + ProductDatabaseConstants.CommonNameSet.TemplateTypeSuffix;
            }

            // Placeholders: {0} is the table, {1} is the template name in its
            // ConvertToDoubleQuotes form, {2} is the part type.
            string aString = string.Format(MTTemplateSqlConstants.GetPartTypeSql
                 , TableName
                 , StringFunctions.ConvertToDoubleQuotes(setTemplateName)
                 , setPartType);
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand aCommand = new SqlCommand(aString, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (SqlDataReader sqlReader = aCommand.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                TemplateName = setTemplateName;
                                PartType = setPartType;
                                // Convert.ToInt16 throws on DBNull or on values outside the short
                                // range. The catch below turns that into an error message and a
                                // false result, possibly after some faces are already assigned.
                                Face1 = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldFace1]);
                                Face2 = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldFace2]);
                                Face3 = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldFace3]);
                                Face4 = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldFace4]);
                                Face5 = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldFace5]);
                                Face6 = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldFace6]);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage
                       (GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return true;

        }
        /// <summary>
        /// Uses the current property values rather than parameters, so callers set TemplateName,
        /// PartType and the faces first. setIsNew only chooses between the insert and update SQL
        /// formats.
        /// </summary>
        public bool SaveData(bool setIsNew)
        {

            string sTemplateName = StringFunctions.ConvertToDoubleQuotes(TemplateName);

            string insSQL;

            if (setIsNew == true)
            {
                insSQL = MTTemplateSqlConstants.InsertTemplateSql;
            }
            else
            {
                insSQL = MTTemplateSqlConstants.UpdateTemplateSql;
            }

            // Placeholder order is {0} template name, {1} part type, then {2} through {7} for
            // Face1 through Face6.
            string strsql = string.Format(insSQL
                , sTemplateName
                , PartType, Face1, Face2, Face3, Face4, Face5, Face6);

            Table utableDatabaseTemplate = new Table();

            // The statement goes through Table.StoreData under the reference type with an empty
            // second argument, not through sqlConnectString. False is returned only when StoreData
            // reports false.
            if (utableDatabaseTemplate.StoreData
                (ProductDatabaseConstants.CommonNameSet.ReferenceType, string.Empty, strsql) == false)
            {
                return false;
            }

            return true;

        }
        /// <summary>
        /// Fills the combo with one item per part type found for the template. Each item's Text
        /// comes from GetPartTypeName and its Value is the part type number. Returns false if the
        /// table is not found or the query throws.
        /// </summary>
        public bool FillPartTypeCombo(string setTemplateName, ComboBoxEx comboBox)
        {
            int irec;

            string strsql;

            Table utableDatabaseTemplate = new Table();


            TableName = utableDatabaseTemplate.InDatabaseOrLibrary(
                ProductDatabaseConstants.Root.UnivDatabaseKey
                , ProductDatabaseConstants.CommonNameSet.TemplateTablesSectionKey
                , ProductDatabaseConstants.CommonNameSet.TemplateListTable
                , setTemplateName, true);
            if (string.IsNullOrEmpty(TableName))
            {
                return false;
            }
            TableName = TableName + ProductDatabaseConstants.CommonNameSet.TemplateTypeSuffix;

            TableFixedFeaturePartType myTableFixedFeaturePartType
                = new TableFixedFeaturePartType();

            strsql = string.Format(MTTemplateSqlConstants.GetDistinctPartTypeSql
                , TableName, StringFunctions.ConvertToDoubleQuotes(setTemplateName));

            // The combo is cleared before the query runs, so a failure leaves it empty or partly
            // filled.
            comboBox.Items.Clear();

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand aCommand = new SqlCommand(strsql, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (SqlDataReader sqlReader = aCommand.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                // The value is stored as a boxed int in ComboItem.Value, so
                                // callers reading it back must cast to int.
                                irec = Convert.ToInt16(sqlReader[MTTemplateSqlConstants.FieldPartType]);
                                ComboItem myComboItem = new ComboItem();
                                myComboItem.Text = myTableFixedFeaturePartType.GetPartTypeName(irec);
                                myComboItem.Value = irec;

                                int iindex = comboBox.Items.Add(myComboItem);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage
                        (GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);

                return false;
            }

            return true;
        }
        /// <summary>
        /// Sets the properties and saves a new part-type row with all six faces equal to 1. For
        /// example, part type 3 with fixed features A and B gives one type row, two feature rows
        /// and two rule rows.
        /// </summary>
        public bool CreateRecords(string setTemplateName, int setPartType)
        {
            if (string.IsNullOrEmpty(TableName))
            {
                Table utableDatabaseTemplate = new Table();
                TableName = utableDatabaseTemplate.InDatabaseOrLibrary(
                    ProductDatabaseConstants.Root.UnivDatabaseKey
                    , ProductDatabaseConstants.CommonNameSet.TemplateTablesSectionKey
                    , ProductDatabaseConstants.CommonNameSet.TemplateListTable
                    , setTemplateName, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
                TableName = TableName + ProductDatabaseConstants.CommonNameSet.TemplateTypeSuffix;
            }

            TemplateName = setTemplateName;
            PartType = setPartType;
            Face1 = 1;
            Face2 = 1;
            Face3 = 1;
            Face4 = 1;
            Face5 = 1;
            Face6 = 1;

            // Only this insert decides the result. If it fails, no feature or rule rows are
            // written.
            if (SaveData(true) == false)
            {
                return false;
            }

            TableTemplateFeature ucreateTableTemplateFeature
                   = new TableTemplateFeature();
            TableTemplateRule ucreateTableFeatureRule
                = new TableTemplateRule();

            TableFixedFeature ucreateTableFixedFeature
                = new TableFixedFeature();

            // The result of FillFeatureList and the per-feature save results are not checked. The
            // method returns true once the type row is saved, even if no features are listed.
            bool iflag = ucreateTableFixedFeature.FillFeatureList(setPartType);
            foreach (TableFixedFeature.FeatureList aFeatureList in ucreateTableFixedFeature.MyFeatureList)
            {
                // The same feature and rule objects are reused on every pass, with their
                // properties overwritten before each save.
                ucreateTableTemplateFeature.TemplateName = setTemplateName;
                ucreateTableTemplateFeature.PartType = setPartType;
                ucreateTableTemplateFeature.FeatureType
                    = aFeatureList.FeatureType;
                bool iinsertFeatureMethod
                    = ucreateTableTemplateFeature.SaveData(true);
                ucreateTableFeatureRule.TemplateName = setTemplateName;
                ucreateTableFeatureRule.PartType = setPartType;
                ucreateTableFeatureRule.FeatureType = aFeatureList.FeatureType;
                // Each new feature starts with a single rule at index 0 holding an empty rule
                // string.
                ucreateTableFeatureRule.RuleIndex = 0;
                ucreateTableFeatureRule.Rules = string.Empty;
                ucreateTableFeatureRule.SaveData(true);
            }
            return true;

        }
        /// <summary>
        /// Always returns true, whether or not any rows existed or were deleted.
        /// </summary>
        public bool DeleteRecords(string setTemplateName, int setPartType)
        {
            string doubleQuotesTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
            string sqlString = string.Format(MTTemplateSqlConstants.GetPartTypeCountSql
                , doubleQuotesTemplateName, setPartType);

            Table namedTable = new Table();

            // The same formatted statement is passed to both GetSqlCount and DeleteFromDatabase.
            // The delete runs only when the count is above zero.
            int iprodOptionCount = namedTable.GetSqlCount(ProductDatabaseConstants.CommonNameSet.ReferenceType, sqlString);

            if (iprodOptionCount > 0)
            {
                bool ideleted = namedTable.DeleteFromDatabase(ProductDatabaseConstants.CommonNameSet.ReferenceType, sqlString);
            }
            return true;
        }
    }
}
