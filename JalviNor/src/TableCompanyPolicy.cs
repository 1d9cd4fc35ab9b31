/*
 * Reads and writes rows of the company policy table, each keyed by a family name and a value name.
 * GetData runs a query for one pair and leaves the item type and saved value it read in the
 * private ItemType and SavedValue properties. The typed getters and UpdateData call GetData first
 * and then read that shared state, so each must follow its own GetData call. UpdateData maps the
 * incoming text through a converter chosen by item type before handing an UPDATE statement to
 * Table.StoreData. FillArray loads the returned rows into policyList, exposed through
 * MyCompanyPolicyStruct, and FillTree builds a two-level tree of families and value names.
 */
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    /// <summary>
    /// データベースの会社の方針テーブルを操作するためのクラスです。
    /// </summary>
    public class TableCompanyPolicy
    {
        /// <summary>
        /// Item-type tags compared against the item type column. The getters compare them
        /// case-sensitively, so a row typed "number" fails GetValueNumberDouble, while UpdateData
        /// compares them ignoring case.
        /// </summary>
        private const string TypeMarkup = "Markup";
        private const string TypeText = "Text";
        private const string TypeYesNo = "YesNo";
        private const string TypeUOMList = "UOMList";
        private const string TypeEMUnit = "EMUnit";
        private const string TypeNumber = "Number";
        private const string TypeNumberDouble = "NumberDouble";
        /// <summary>
        /// Built once in the constructor. GetData returns false without querying when it is null or
        /// empty.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private const string Initialization = nameof(Initialization);

        /// <summary>
        /// Fixed order of units. GetValueForUOMList stores a unit's zero-based position, so
        /// reordering or inserting entries changes the meaning of values already saved; for example
        /// "cubic inches" is stored as "3".
        /// </summary>
        private readonly string[] measureList =
        {
            "square feet", "linear feet", "square inches", "cubic inches",
            "cubic feet", "facsimiles", "millimeters", "pages",
            "number", "dozen", "each", "inches",
            "gallon", "hundred weight", "liter",
            "ounce", "minutes",
            "pallets", "piece", "pounds", "quart",
            "reams", "yards"
        };

        /// <summary>
        /// Cleared and refilled by FillArray. MyCompanyPolicyStruct returns this same instance, so
        /// a caller holding it sees later refills.
        /// </summary>
        private readonly System.Collections.Generic.List<CompanyPolicyStruct> policyList = new();

        /// <summary>
        /// 会社の方針関連のデータベースを操作するためのクラスがインスタンス化されました
        /// </summary>
        public TableCompanyPolicy()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Initialization);
        }

        /// <summary>
        /// 設定値取得
        /// </summary>
        public System.Collections.Generic.List<CompanyPolicyStruct> MyCompanyPolicyStruct => policyList;

        /// <summary>
        /// Set only inside GetData's read loop. When the query matches no row, GetData still
        /// returns true and both properties keep what the previous call left, or null before any
        /// row has been read.
        /// </summary>
        private string ItemType { get; set; }
        private string SavedValue { get; set; }

        /// <summary>
        /// 指定されたテーブル（フィールド）から、情報を取得します
        /// </summary>
        /// <param name = "setFamily">取得する項目のファミリー名です</param>
        /// <param name = "setValueName">取得する項目の名称です</param>
        /// <returns>取得に成功した場合は、trueが返ります。</returns>
        public bool GetData(string setFamily, string setValueName)
        {
            // GetData applies this conversion itself, which is why UpdateData passes it the raw
            // arguments.
            var localFamily = StringFunctions.ConvertToDoubleQuotes(setFamily);
            var localValueName = StringFunctions.ConvertToDoubleQuotes(setValueName);

            var sqlCommand =
                DatabaseCommon.SelectSql + DatabaseColumn.PolicyColumnList + DatabaseTable.PolicyTable + DatabaseCommon.WhereSql + DatabaseColumn.PolicyColumnFamily + DatabaseCommon.AndValue + localFamily + StringFunctions.DoubleQuotesName + DatabaseCommon.AndSql + DatabaseColumn.PolicyColumnValueName + DatabaseCommon.AndValue + localValueName + StringFunctions.SingleQuotesName;

            // Without a connection string there is nothing to open, so the lookup fails before any
            // SQL runs.
            if (string.IsNullOrEmpty(sqlConnectString))
            {
                return false;
            }

            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand1 = new SqlCommand(sqlCommand, sqlConnection))
                    {
                        sqlConnection.Open();

                        using SqlDataReader reader = sqlCommand1.ExecuteReader();
                        // If several rows match, each one overwrites the properties, so the last
                        // row read is the one the getters see.
                        while (reader.Read())
                        {
                            // DBNull.Value.ToString() yields an empty string, so a null column
                            // becomes "" rather than null.
                            ItemType = reader[DatabaseColumn.PolicyColumnItemType].ToString() ?? string.Empty;
                            SavedValue = reader[DatabaseColumn.PolicyColumnSavedValue].ToString() ?? string.Empty;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any connection, query or read failure is reported through ErrorCatch and turned
                // into false; the typed getters then return their fallback values.
                ErrorCatch.ShowErrorMessage(ErrorCatch.GetErrorLineNumber(ex), ErrorCatch.CaptionDatabase, ex.Message);
                return false;
            }

            // Also reached when no row matched; see the note on ItemType.
            return true;
        }

        /// <summary>
        /// Fill Array
        /// </summary>
        /// <returns>Number of rows returned</returns>
        public int FillArray(bool setIncludeHidden)
        {
            // Cleared before querying, so after a failure the list holds only the rows read before
            // the exception.
            policyList.Clear();

            const string sqlCommand =
                DatabaseCommon.SelectSql + DatabaseTable.PolicyTable;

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
                            var family = reader[DatabaseColumn.PolicyColumnFamily].ToString() ?? string.Empty;
                            // Convert.ToInt16 throws on DBNull or on values outside the Int16
                            // range; the catch then ends the fill early.
                            var sortIndex = System.Convert.ToInt16(reader[DatabaseColumn.PolicyColumnSortIndex]);
                            var valueName = reader[DatabaseColumn.PolicyColumnValueName].ToString()!;
                            var getItemType = reader[DatabaseColumn.PolicyColumnItemType].ToString() ?? string.Empty;
                            var savedValue = reader[DatabaseColumn.PolicyColumnSavedValue].ToString() ?? string.Empty;
                            var notes = reader[DatabaseColumn.PolicyColumnNotes].ToString() ?? string.Empty;

                            // Each entry built here carries HiddenItem false.
                            const bool hiddenItem = false;

                            policyList.Add(new CompanyPolicyStruct(family, sortIndex, valueName, getItemType, savedValue, notes, hiddenItem));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // After reporting the error, the method still returns the number of rows added
                // before the failure.
                ErrorCatch.ShowErrorMessage(ErrorCatch.GetErrorLineNumber(ex), ErrorCatch.CaptionFillArray, ex.Message);
            }

            return policyList.Count;
        }

        /// <summary>
        /// Appends to whatever the tree already holds, adding one top-level node per run of rows
        /// whose family matches the previous row's family (ordinal, ignoring case) and one child
        /// per row. Because rows are sorted by family and then sort index, each family normally
        /// forms one run. It returns false only when an exception is caught.
        /// </summary>
        public bool FillTree(DevComponents.AdvTree.AdvTree advTree)
        {
            var returningValue = true;

            const string sqlCommand =
                DatabaseCommon.SelectSql + DatabaseColumn.PolicyColumnList + DatabaseTable.PolicyTable + DatabaseCommon.ColumnSortAsc + DatabaseColumn.PolicyColumnFamily +
                DatabaseCommon.Comma + DatabaseColumn.PolicyColumnSortIndex;

            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand1 = new SqlCommand(sqlCommand, sqlConnection))
                    {
                        sqlConnection.Open();

                        // Starts empty, so the first row creates a parent unless its family is
                        // itself empty. Example: rows (A, x), (A, y), (B, z) create node A with
                        // child x, then look up A and add y, then create B with child z.
                        var lastText = string.Empty;

                        using SqlDataReader reader = sqlCommand1.ExecuteReader();
                        while (reader.Read())
                        {
                            var family = reader[DatabaseColumn.PolicyColumnFamily].ToString()!;
                            var valueName = reader[DatabaseColumn.PolicyColumnValueName].ToString()!;

                            // A fresh node is made for every row but only added to the tree in the
                            // new-family branch. In the same-family branch it is replaced by the
                            // lookup result.
                            var parentNode = new DevComponents.AdvTree.Node();
                            if (string.Compare(lastText, family, System.StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                // Looks the family node up by its text. The loop keeps searching
                                // onward from each hit until a node's text equals the family
                                // ignoring case, or the lookup returns null.
                                parentNode = advTree.FindNodeByText(family, true);

                                while (parentNode != null)
                                {
                                    if (string.Compare(family, parentNode.Text, System.StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        break;
                                    }

                                    parentNode = advTree.FindNodeByText(family, parentNode, true);
                                }
                            }
                            else
                            {
                                parentNode.Text = family;
                                var returnValue1 = advTree.Nodes.Add(parentNode);

                                lastText = family;
                            }

                            var childNode = new DevComponents.AdvTree.Node
                            {
                                Text = valueName
                            };

                            // If the search ended with null, no child is added for this row.
                            parentNode?.Nodes.Add(childNode);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorCatch.ShowErrorMessage(ErrorCatch.GetErrorLineNumber(ex), ErrorCatch.CaptionFillTree, ex.Message);
                returningValue = false;
            }

            return returningValue;
        }

        /// <summary>
        /// Returns -1 when the lookup fails or the item type is neither NumberDouble nor Number, so
        /// a saved value of -1 cannot be told apart from a failure.
        /// </summary>
        public double GetValueNumberDouble(string familyValue, string valueName)
        {
            if (!GetData(familyValue, valueName))
            {
                return -1;
            }

            if (string.Compare(TypeNumberDouble, ItemType, System.StringComparison.CurrentCulture) != 0 && string.Compare(TypeNumber, ItemType, System.StringComparison.CurrentCulture) != 0)
            {
                return -1;
            }

            // Uses the current culture; for example, "2.5" gives 2.5. Non-numeric text throws
            // FormatException, and this method does not catch it.
            return System.Convert.ToDouble(SavedValue);
        }

        /// <summary>
        /// Returns false when the lookup fails or the type is not YesNo.
        /// </summary>
        public bool GetValueYesNo(string familyValue, string valueName)
        {
            if (!GetData(familyValue, valueName))
            {
                return false;
            }

            if (string.Compare(TypeYesNo, ItemType, System.StringComparison.CurrentCulture) != 0)
            {
                return false;
            }

            // Any saved value other than DatabaseCommon.No counts as true, including an empty
            // string.
            return string.CompareOrdinal(SavedValue, DatabaseCommon.No) != 0;
        }

        /// <summary>
        /// Returns an empty string for a failed lookup or any item type other than Text, the same
        /// as a Text item whose saved value is empty.
        /// </summary>
        public string GetValueText(string familyValue, string valueName)
        {
            if (!GetData(familyValue, valueName))
            {
                return string.Empty;
            }

            return string.Compare(TypeText, ItemType, System.StringComparison.CurrentCulture) != 0 ? string.Empty : SavedValue;
        }

        public int GetValueMarkup(string familyValue, string valueName)
        {
            // Returns -1 on a failed lookup or a non-Markup type. Otherwise SavedValue is
            // converted with Convert.ToInt16, which throws on non-numeric text.
            return !GetData(familyValue, valueName) ? -1 : string.Compare(TypeMarkup, ItemType, System.StringComparison.CurrentCulture) != 0 ? -1 : System.Convert.ToInt16(SavedValue);
        }

        /// <summary>
        /// 指定されたテーブル（フィールド）に、情報を記入します
        /// </summary>
        /// <param name = "setFamily">更新する項目のファミリー名です</param>
        /// <param name = "setValueName">更新する項目の名称です</param>
        /// <param name = "setSavedValue">保存する値です</param>
        /// <returns>更新に成功した場合は、trueが返ります。</returns>
        public bool UpdateData(string setFamily, string setValueName, string setSavedValue)
        {
            // These converted copies are what go into the SQL text. The converters below receive
            // the raw setSavedValue.
            var localFamily = StringFunctions.ConvertToDoubleQuotes(setFamily);
            var localValueName = StringFunctions.ConvertToDoubleQuotes(setValueName);
            var localSavedValue = StringFunctions.ConvertToDoubleQuotes(setSavedValue);

            // The lookup supplies ItemType for choosing a converter. If it fails, nothing is
            // written.
            if (!GetData(setFamily, setValueName))
            {
                return false;
            }

            // UOMList, YesNo, Markup and EMUnit items are mapped from display text to stored
            // codes. Items of any other type keep the converted input as typed.
            if (string.Compare(ItemType, TypeUOMList, System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                //Save the UOM number
                localSavedValue = GetValueForUOMList(setSavedValue);
            }
            else if (string.Compare(ItemType, TypeYesNo, System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                localSavedValue = GetValueForYesNo(setSavedValue);
            }
            else if (string.Compare(ItemType, TypeMarkup, System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                localSavedValue = GetValueForMarkup(setSavedValue);
            }
            else if (string.Compare(ItemType, TypeEMUnit, System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                localSavedValue = GetValueForEMUnit(setSavedValue);
            }

            var sqlCommand =
                DatabaseCommon.UpdateSql + DatabaseColumn.PolicyColumnSavedValue + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + localSavedValue + DatabaseCommon.SingleQuotes + DatabaseCommon.WhereSql +
                DatabaseColumn.PolicyColumnFamily + DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + localFamily + DatabaseCommon.SingleQuotes + DatabaseCommon.AndSql + DatabaseColumn.PolicyColumnValueName +
                DatabaseCommon.Equal + DatabaseCommon.SingleQuotes + localValueName + DatabaseCommon.SingleQuotes;

            // The StoreData result becomes UpdateData's return value.
            var updateTable = new Table();
            return updateTable.StoreData(DatabaseTable.PolicyTable, string.Empty, sqlCommand);
        }

        /// <summary>
        /// Only a full, case-insensitive match returns an index, as decimal text. For example,
        /// "Pounds" matches entry 19 and gives "19". Partial matches and unknown text fall through
        /// to DatabaseCommon.No.
        /// </summary>
        private string GetValueForUOMList(string savedValue)
        {
            for (var i = 0; i < measureList.Length; i++)
            {
                if (string.Compare(savedValue, measureList[i], System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return i.ToString();
                }

                if (measureList[i].IndexOf(savedValue, System.StringComparison.Ordinal) < 0)
                {
                    continue;
                }

                continue;
            }

            return DatabaseCommon.No;
        }

        private string GetValueForYesNo(string savedValue)
        {
            // "yes" in any case maps to DatabaseCommon.Yes. Everything else, including an empty
            // string, maps to DatabaseCommon.No.
            return string.Compare(savedValue, "Yes", System.StringComparison.OrdinalIgnoreCase) == 0 ? DatabaseCommon.Yes : DatabaseCommon.No;
        }

        private string GetValueForMarkup(string savedValue)
        {
            // The mapping is inverted relative to the others: "Custom" in any case stores
            // DatabaseCommon.No, and any other text stores DatabaseCommon.Yes.
            return string.Compare(savedValue, "Custom", System.StringComparison.OrdinalIgnoreCase) == 0 ? DatabaseCommon.No : DatabaseCommon.Yes;
        }

        private string GetValueForEMUnit(string savedValue)
        {
            // "Metric" in any case stores DatabaseCommon.Yes. Any other unit name stores
            // DatabaseCommon.No.
            return string.Compare(savedValue, "Metric", System.StringComparison.OrdinalIgnoreCase) == 0 ? DatabaseCommon.Yes : DatabaseCommon.No;
        }

        /// <summary>
        /// One policy row as read by FillArray. The setters are private, so outside code can only
        /// read the values set by the constructor. SortIndex holds the Int16 read from the row
        /// widened to int.
        /// </summary>
        public struct CompanyPolicyStruct
        {
            public CompanyPolicyStruct(string setFamily, int setSortIndex, string setValueName, string setItemType, string setSavedValue, string setNotes, bool setHiddenItem)
            {
                Family = setFamily;
                SortIndex = setSortIndex;
                ValueName = setValueName;
                ItemType = setItemType;
                SavedValue = setSavedValue;
                Notes = setNotes;
                HiddenItem = setHiddenItem;
            }

            public string Family { get; private set; }

            public int SortIndex { get; private set; }

            public string ValueName { get; private set; }

            public string ItemType { get; private set; }

            public string SavedValue { get; private set; }

            public string Notes { get; private set; }

            public bool HiddenItem { get; private set; }
        }
    }
}
