/*
 * Loads and inserts definitions of custom fields for a numeric data type. FillList selects the
 * field rows whose data type matches, sorted by sort index, and rebuilds the public MyCustomFields
 * list. For combo fields it also fetches the item list as one text block through
 * TableCompanyPolicyCustomList. SaveData inserts one definition row through Table.StoreData and
 * then always passes its combo text to TableCompanyPolicyCustomList.SaveDataAsString, whatever the
 * field type.
 */
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    /// <summary>
    /// データベースの会社の方針（カスタム項目）テーブルを操作するためのクラスです。
    /// </summary>
    public class TableCompanyPolicyCustom
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private const string Initialization = nameof(Initialization);
        /// <summary>
        /// Public and mutable. It is cleared and refilled by each FillList call that gets past the
        /// connection-string check.
        /// </summary>
        public readonly System.Collections.Generic.List<CustomFields> MyCustomFields = new();

        /// <summary>
        /// 会社の方針関連のデータベースを操作するためのクラスがインスタンス化されました
        /// </summary>
        public TableCompanyPolicyCustom()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Initialization);
        }

        public bool FillList(int setDataType)
        {
            // Returns before clearing, so the previous contents of MyCustomFields survive a
            // missing connection string.
            if (string.IsNullOrEmpty(sqlConnectString))
            {
                return false;
            }

            var policyCustomList = new TableCompanyPolicyCustomList();

            // This method has no try/catch, so a connection, query or conversion failure throws to
            // the caller and leaves the list empty or partly filled.
            MyCustomFields.Clear();

            // The data type is written between quotes as its decimal text, and rows come back
            // ordered by sort index.
            var sqlCommand =
                DatabaseCommon.SelectSql + DatabaseColumn.CustomFieldFieldName + DatabaseCommon.Comma + DatabaseColumn.CustomFieldSortIndex + DatabaseCommon.Comma + DatabaseColumn.CustomFieldIsRequired + DatabaseCommon.Comma + DatabaseColumn.CustomFieldFieldLength + DatabaseCommon.Comma + DatabaseColumn.CustomFieldFieldType + DatabaseCommon.FromSql + DatabaseTable.CustomFields + DatabaseCommon.WhereSql +
                DatabaseColumn.CustomFieldDataType + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + setDataType + DatabaseCommon.SingleQuotes + DatabaseCommon.ColumnSortAsc + DatabaseColumn.CustomFieldSortIndex;

            using (var sqlConnection = new SqlConnection(sqlConnectString))
            {
                using (var sqlCommand1 = new SqlCommand(sqlCommand, sqlConnection))
                {
                    sqlConnection.Open();

                    using SqlDataReader reader = sqlCommand1.ExecuteReader();
                    while (reader.Read())
                    {
                        var fieldName = System.Convert.ToString(reader[DatabaseColumn.CustomFieldFieldName])!;
                        // Convert.ToInt16 throws on DBNull or on values outside the Int16 range,
                        // and so does the field-length conversion below.
                        var getFieldType = System.Convert.ToInt16(reader[DatabaseColumn.CustomFieldFieldType]);
                        var isRequired = System.Convert.ToBoolean(reader[DatabaseColumn.CustomFieldIsRequired]);
                        var fieldLength = System.Convert.ToInt16(reader[DatabaseColumn.CustomFieldFieldLength]);
                        var customComboData = string.Empty;
                        // Only ComboString and ComboNumber fields fetch their items, each through
                        // a separate query. Other fields keep an empty string.
                        if (getFieldType is (int)CustomFieldClass.FieldType.ComboString or (int)CustomFieldClass.FieldType.ComboNumber)
                        {
                            customComboData = policyCustomList.GetDataAsString(setDataType, fieldName);
                        }

                        // The constructor does not set DataType or SortIndex, so both stay 0 in
                        // each entry even though the sort index was selected.
                        MyCustomFields.Add(new CustomFields(fieldName, getFieldType, isRequired, fieldLength, customComboData));
                    }
                }
            }

            return true;
        }

        public void SaveData(int dataType, string fieldName, int sortIndex, int fieldType, bool isRequired, int fieldLength, string comboData)
        {
            var updateTable = new Table();
            var policyCustomList = new TableCompanyPolicyCustomList();

            // The required flag is written as 0 or 1 in the insert below.
            var getIsRequired = 0;
            if (isRequired)
            {
                getIsRequired = 1;
            }

            var localFieldName = StringFunctions.ConvertToDoubleQuotes(fieldName);

            // The VALUES list has no column names, so its order must match the table's columns:
            // data type, field name, sort index, field type, required flag, length.
            var sqlCommand =
                DatabaseCommon.InsertSql + DatabaseTable.CustomFields + DatabaseCommon.WordValues + DatabaseCommon.ParenthesesLeft + DatabaseCommon.SingleQuotes + dataType + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + localFieldName + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + sortIndex + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes +
                fieldType + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + getIsRequired + DatabaseCommon.SingleQuotes + DatabaseCommon.Comma + DatabaseCommon.SingleQuotes + fieldLength + DatabaseCommon.SingleQuotes + DatabaseCommon.ParenthesesRight;

            var returnValue = updateTable.StoreData(DatabaseTable.CustomFields, string.Empty, sqlCommand);
            // Runs whatever StoreData reports. A null comboData throws here, while an empty one
            // adds no items.
            policyCustomList.SaveDataAsString(dataType, fieldName, comboData);
        }

        /// <summary>
        /// The constructor chains to this(), so DataType and SortIndex start at 0. All setters are
        /// public.
        /// </summary>
        public struct CustomFields
        {
            public CustomFields(string setFieldName, int setFieldType, bool setIsRequired, int setFieldLength, string setCustomComboData) : this()
            {
                FieldName = setFieldName;
                FieldType = setFieldType;
                IsRequired = setIsRequired;
                FieldLength = setFieldLength;
                CustomComboData = setCustomComboData;
            }

            public string FieldName { get; set; }

            public int DataType { get; set; }

            public int SortIndex { get; set; }

            public int FieldType { get; set; }

            public bool IsRequired { get; set; }

            public int FieldLength { get; set; }

            public string CustomComboData { get; set; }
        }
    }
}
