/*
 * Loads every TemplateVariable row for one part type into the public customVariables list, one
 * CustomVariable per row. The list is cleared before the query, so after an error it is empty or
 * holds the rows read so far, and the error is rethrown as an ApplicationException carrying the
 * original message.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor.Tables
{
    public partial class TableTemplateCustomVariable
    {
        readonly string sqlConnectString;
        readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// The list reference never changes; each FillCustomVariables call replaces its contents.
        /// </summary>
        public readonly List<CustomVariable> customVariables = new List<CustomVariable>();

        public TableTemplateCustomVariable()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Database);
        }

        public void FillCustomVariables(int setPartType)
        {
            string sql = "SELECT * FROM TemplateVariable WHERE PartType = @PartType";

            customVariables.Clear();

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@PartType", setPartType);
                        sqlConnection.Open();
                        using (SqlDataReader readerVariables = sqlCommand.ExecuteReader())
                        {
                            while (readerVariables.Read())
                            {
                                CustomVariable customVariable = new CustomVariable();
                                // Convert.ToInt16 throws OverflowException for values outside the
                                // short range, and that error ends up wrapped below.
                                customVariable.PartType = Convert.ToInt16(readerVariables["PartType"]);
                                customVariable.FeatureType = Convert.ToInt16(readerVariables["FeatureType"]);
                                customVariable.VariableName = Convert.ToString(readerVariables["_VariableName"]);
                                customVariable.UnitMeasure = Convert.ToInt16(readerVariables["UnitMeasure"]);
                                customVariable.IsPmiVariable = Convert.ToBoolean(readerVariables["IsPmiVariable"]);
                                customVariables.Add(customVariable);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The original exception is not kept as the inner exception, so only its message
                // text reaches the caller.
                throw new ApplicationException(ex.Message + " Executing StoreData in TemplateVariable Table");
            }
        }
    }
    /// <summary>
    /// Holds one TemplateVariable row, with fields matching the columns read above.
    /// </summary>
    public class CustomVariable
    {
        public CustomVariable() { }

        public int PartType { get; set; }
        public int FeatureType { get; set; }
        public string VariableName { get; set; }
        public int UnitMeasure { get; set; }
        public bool IsPmiVariable { get; set; }
    }
}
