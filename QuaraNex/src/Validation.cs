/*
 * Finds rows in a DataTable whose key columns repeat, deletes the extras, and lists empty cells.
 * DuplicateDataExists builds one key string per row from groups of column names and returns the
 * row indexes of each key shared by two or more rows. RemoveDuplicateData takes that result, keeps
 * the first index of each group and deletes the others. The indexes are positions in Rows, so both
 * calls must see the same unchanged table. GetEmptyValues runs on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace QuaraNex
{
    public class Validation
    {
        /// <summary>
        /// Each inner list is a group of column names. A one-column group adds its value to the
        /// key, while a multi-column group adds values only when all of them are filled.
        /// </summary>
        public List<List<int>> DuplicateDataExists(DataTable dataTable, List<List<string>> mandatoryColumnsList)
        {

            List<List<int>> duplicateRows = new List<List<int>>();
            List<string> aggregatedRows = new List<string>();

            foreach (DataRow row in dataTable.Rows)
            {
                var eachAggregatedRow = new StringBuilder();
                string keySeparator = string.Empty;
                // Deleted rows still add an empty key, so the positions in aggregatedRows keep
                // matching the indexes in Rows.
                if (row.RowState != DataRowState.Deleted)
                {
                    foreach (var mandatoryColumns in mandatoryColumnsList)
                    {
                        if (mandatoryColumns.Count == 1)
                        {
                            foreach (var eachColumn in mandatoryColumns)
                            {
                                eachAggregatedRow.Append(keySeparator);
                                keySeparator = "\u0001";
                                if (row[eachColumn] != DBNull.Value || !string.IsNullOrEmpty(row[eachColumn].ToString()))
                                {
                                    eachAggregatedRow.Append(row[eachColumn].ToString());
                                }
                            }
                        }
                        else if (mandatoryColumns.Count > 1)
                        {
                            bool isNullOrEmptyExists = false;
                            foreach (var eachColumn in mandatoryColumns)
                            {
                                eachAggregatedRow.Append(keySeparator);
                                keySeparator = "\u0001";
                                if (string.IsNullOrEmpty(row[eachColumn].ToString()))
                                {
                                    isNullOrEmptyExists = true;
                                }
                                else
                                {
                                    eachAggregatedRow.Append(row[eachColumn].ToString());
                                }
                            }
                            // An empty value in any multi-column group blanks the whole key and
                            // skips the remaining groups, so that row is never reported as a
                            // duplicate.
                            if (isNullOrEmptyExists) { eachAggregatedRow.Clear(); break; }
                        }
                    }
                }
                if (eachAggregatedRow.ToString().Replace("\u0001", string.Empty).Length == 0) eachAggregatedRow.Clear();
                aggregatedRows.Add(eachAggregatedRow.ToString());
            }

            var rowstobeRemoved = aggregatedRows.Select((t, i) => new { Index = i, Text = t })
            .Where(v => !string.IsNullOrEmpty(v.Text))
            .GroupBy(g => g.Text.Trim().ToUpper())
            .Where(g => g.Count() > 1);

            foreach (var item in rowstobeRemoved)
            {
                var newList = new List<int>();
                foreach (var jtemItem in item)
                    newList.Add(jtemItem.Index);
                duplicateRows.Add(newList);
            }

            return duplicateRows;
        }

        public void RemoveDuplicateData(ref DataTable dataTable, List<List<int>> duplicateRows)
        {
            var rowsToDelete = new List<DataRow>();
            foreach (var eachDuplicateRows in duplicateRows)
            {
                // Starting at 1 keeps the first row of each group. Rows are collected before any
                // Delete, because Added rows are removed at once and would shift indexes.
                for (int i = 1; i < eachDuplicateRows.Count; i++)
                {
                    rowsToDelete.Add(dataTable.Rows[eachDuplicateRows[i]]);
                }
            }
            foreach (var rowToDelete in rowsToDelete)
            {
                rowToDelete.Delete();
            }
        }

        public List<Tuple<int, string>> GetEmptyValues(DataTable dataTable)
        {

            List<Tuple<int, string>> emptyValueColumns = new List<Tuple<int, string>>();

            for (var i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dr = dataTable.Rows[i];

                foreach (DataColumn column in dataTable.Columns)
                {
                    // Whitespace-only values such as "  " count as empty. One tuple is added for
                    // each row and column pair.
                    if (dr.IsNull(column) || string.IsNullOrWhiteSpace(dr[column].ToString()))
                    {
                        emptyValueColumns.Add(new Tuple<int, string>(i, column.ColumnName));
                    }
                }

            }

            return emptyValueColumns;
        }
    }
}
