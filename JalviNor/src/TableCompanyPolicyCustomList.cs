/*
 * Reads and writes the items of custom combo fields, stored as rows keyed by data type, field name
 * and item name. FillArray returns one field's items sorted by name, first checking with a count
 * query and skipping the select when there are none. SaveData inserts one item unless an identical
 * row already exists. GetDataAsString and SaveDataAsString convert between those rows and a single
 * text block: joining uses DatabaseCommon.NewLineSqlOne, and splitting uses '\n'.
 */
using System.Linq;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    /// <summary>
    /// データベースの会社の方針（カスタム項目リスト）テーブルを操作するためのクラスです。
    /// </summary>
    internal class TableCompanyPolicyCustomList
    {
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private const string Initialization = nameof(Initialization);
        private readonly string sqlConnectString = string.Empty;

        /// <summary>
        /// 会社の方針関連のデータベースを操作するためのクラスがインスタンス化されました
        /// </summary>
        public TableCompanyPolicyCustomList()
        {
            // Replaces the empty initial value with the built connection string.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Initialization);
        }

        /// <summary>
        /// The out list is always assigned: empty when there are no items, and partial if reading
        /// fails. Returns false both for no items and for an error, so callers cannot tell the two
        /// apart from the result.
        /// </summary>
        public bool FillArray(int dataType, string fieldName, out System.Collections.Generic.List<string> arrayList)
        {
            var returningValue = true;
            var policyCustomList = new System.Collections.Generic.List<string>();

            var updateTable = new Table();

            var localFieldName = StringFunctions.ConvertToDoubleQuotes(fieldName);

            var whereClause =
                DatabaseCommon.WhereSql + DatabaseColumn.CustomListDataType + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + dataType + DatabaseCommon.SingleQuotes + DatabaseCommon.AndSql + DatabaseColumn.CustomListFieldName + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes +
                localFieldName + DatabaseCommon.SingleQuotes;
            // When no rows match, the method returns false without opening a connection for the
            // select.
            if (updateTable.GetSqlCount(DatabaseTable.CustomFieldList, whereClause) == 0)
            {
                arrayList = policyCustomList;
                return false;
            }

            var sqlCommand =
                DatabaseCommon.SelectSql + DatabaseColumn.CustomListItemName + DatabaseCommon.FromSql + DatabaseTable.CustomFieldList + DatabaseCommon.WhereSql + DatabaseColumn.CustomListDataType + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + dataType + DatabaseCommon.SingleQuotes + DatabaseCommon.AndSql +
                DatabaseColumn.CustomListFieldName + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + localFieldName + DatabaseCommon.SingleQuotes + DatabaseCommon.ColumnSortAsc + DatabaseColumn.CustomListItemName;

            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand1 = new SqlCommand(sqlCommand, sqlConnection))
                    {
                        sqlConnection.Open();

                        using SqlDataReader reader = sqlCommand1.ExecuteReader();
                        while (reader.Read())
                        {
                            var itemName = System.Convert.ToString(reader[DatabaseColumn.CustomListItemName])!;
                            policyCustomList.Add(itemName);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // After reporting, the method falls through so the items read before the failure
                // are still handed out.
                ErrorCatch.ShowErrorMessage(ErrorCatch.GetErrorLineNumber(ex), ErrorCatch.CaptionFillArray, ex.Message);
                returningValue = false;
            }

            arrayList = policyCustomList;
            return returningValue;
        }

        public void SaveData(int dataType, string fieldName, string itemName)
        {
            var table = new Table();

            var localFieldName = StringFunctions.ConvertToDoubleQuotes(fieldName);
            var localItemName = StringFunctions.ConvertToDoubleQuotes(itemName);

            // The duplicate check covers all three key columns, so the same item name may exist
            // under another field or data type.
            var sqlClause =
                DatabaseCommon.WhereSql + DatabaseColumn.CustomListDataType + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + dataType + DatabaseCommon.SingleQuotes + DatabaseCommon.AndSql + DatabaseColumn.CustomListFieldName + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes +
                localFieldName + DatabaseCommon.SingleQuotes + DatabaseCommon.AndSql + DatabaseColumn.CustomListItemName + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + localItemName + DatabaseCommon.SingleQuotes;
            if (table.GetSqlCount(DatabaseTable.CustomFieldList, sqlClause) > 0)
            {
                // An existing identical item means nothing is written.
                return;
            }

            // The VALUES list has no column names, so the table's columns must be in the order
            // data type, field name, item name.
            var sqlCommand =
                DatabaseCommon.InsertSql + DatabaseTable.CustomFieldList + DatabaseCommon.WordValues + DatabaseCommon.ParenthesesLeft + DatabaseCommon.SingleQuotes + dataType + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + localFieldName +
                DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + localItemName + DatabaseCommon.SingleQuotes + DatabaseCommon.ParenthesesRight;

            var getReturn = table.StoreData(DatabaseTable.CustomFieldList, string.Empty, sqlCommand);
        }

        /// <summary>
        /// Ignores FillArray's result, so both no items and a failed read give an empty string. For
        /// example, items "Large" and "Small" become "Large" + NewLineSqlOne + "Small".
        /// </summary>
        public string GetDataAsString(int dataType, string fieldName)
        {
            var returningValue = string.Empty;

            FillArray(dataType, fieldName, out var arrayList);
            var itemCount = arrayList.Count();
            for (var i = 0; i < itemCount; i++)
            {
                if (i == 0)
                {
                    returningValue = arrayList[i];
                }
                else
                {
                    returningValue = returningValue + DatabaseCommon.NewLineSqlOne + arrayList[i];
                }
            }

            return returningValue;
        }

        public bool SaveDataAsString(int dataType, string fieldName, string comboData)
        {
            // Splits on '\n' only. For example, "A\nB\n\n" saves "A" and "B"; with "\r\n" line
            // ends, each item keeps a trailing '\r'.
            var splitStrings = comboData.Split('\n');
            foreach (var line in splitStrings)
            {
                // Skips the empty pieces left by consecutive or trailing newlines. Whitespace-only
                // lines are still saved.
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }

                SaveData(dataType, fieldName, line);
            }

            // Always returns true, since SaveData reports no result.
            return true;
        }
    }
}
