/*
 * Saved searches are stored as rows of a UserSearch table, keyed by user name, database type and
 * search name, and one search is held in memory as an ordered list of entries. The constructor
 * builds the connection string once for the whole instance. FillSearchList replaces the in-memory
 * list with a stored search's rows, Add and Clear edit that list, and SaveSearch writes the list
 * back under a chosen name. FillList returns the stored search names and DeleteSearch removes a
 * search's rows; neither one touches the list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables.User;

public class TableUserSearch
{
    public TableUserSearch()
    {
        sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MyStrings.resString4088);
    }

    public string ErrorMessage { get; private set; }

    public List<string> FillList(string setUserName, int setDatabaseType)
    {
        string sUserName = StringFunctions.ConvertToDoubleQuotes(setUserName);

        string sSql = "SELECT SearchName FROM UserSearch WHERE UserName = " + sUserName + " AND " +
                      "DatabaseType = " + setDatabaseType;

        Table SqlTable = new Table();

        // The query returns only the SearchName column, so the list holds names only, one for each
        // stored row.
        SqlTable.GetSqlStringList(sSql, out var sResults, true);

        return sResults;
    }

    public void FillSearchList(string setUserName, int setDatabaseType, string setSearchName)
    {
        // The list is cleared before the query runs. If reading fails partway, the list keeps only
        // the rows that were read before the error.
        mySearchList.Clear();

        string sCmd = "SELECT VariableIndex, CustomName, Criteria, Query FROM UserSearch " +
                      "WHERE UserName = @UserName AND DatabaseType = @DatabaseType" +
                      " AND SearchName = @SearchName ORDER BY SortOrder";

        try
        {
            using var conn = new SqlConnection(sqlConnectString);
            using var cmd = new SqlCommand(sCmd, conn);
            // A null name is sent as an empty string, so it matches rows whose name is empty
            // rather than rows where the name is NULL.
            cmd.Parameters.AddWithValue("@UserName", setUserName ?? string.Empty);
            cmd.Parameters.AddWithValue("@DatabaseType", setDatabaseType);
            cmd.Parameters.AddWithValue("@SearchName", setSearchName ?? string.Empty);
            conn.Open();
            using SqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // A VariableIndex outside the Int16 range throws an overflow exception, which the
                // catch below handles like any other read error.
                int index = Convert.ToInt16(reader["VariableIndex"]);
                // Convert.ToString turns a DBNull column into an empty string, so a NULL in the
                // database never reaches the list as null.
                string name = Convert.ToString(reader["CustomName"]);
                string criteria = Convert.ToString(reader["Criteria"]);
                string query = Convert.ToString(reader["Query"]);

                Add(index, name, criteria, query);
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("21001", "FillSearchList", ex.Message);
        }
    }

    public void SaveSearch(string setUserName, int setDatabaseType, string setSearchName)
    {
        Table SqlTable = new Table();

        string sUserName = StringFunctions.ConvertToDoubleQuotes(setUserName);
        string sSearchName = StringFunctions.ConvertToDoubleQuotes(setSearchName);
        // SortOrder starts at 1 and counts up in list order. For example, three entries are stored
        // as 1, 2 and 3, which is the order FillSearchList reads them back in.
        int sorting = 1;

        string sDelete = "DELETE FROM UserSearch WHERE UserName = " + sUserName + " AND " +
                         "DatabaseType = " + setDatabaseType + " AND SearchName = " + sSearchName;

        foreach (SearchList item in mySearchList)
        {
            string sCustomName = StringFunctions.ConvertToDoubleQuotes(item.CustomName);
            string sCriteria = StringFunctions.ConvertToDoubleQuotes(item.Criteria);
            string sQuery = StringFunctions.ConvertToDoubleQuotes(item.Query);

            string sCmd =
                "INSERT INTO UserSearch (UserName, DatabaseType, SearchName, SortOrder, VariableIndex, CustomName, Criteria, Query) VALUES" +
                "(" + sUserName + ", " + setDatabaseType + ", " + sSearchName + ", " + sorting + ", " +
                item.VariableIndex + ", " + sCustomName + ", " + sCriteria + ", " + sQuery + ")";

            // The delete statement goes only with the first insert. Clearing it afterwards keeps
            // later inserts from passing it again. If the list is empty, no statement is sent at
            // all, so the stored rows stay as they were.
            var bSuccess = SqlTable.StoreData("UserSearch", sDelete, sCmd);
            sorting++;
            sDelete = "";
        }
    }

    public void DeleteSearch(string setUserName, int setDatabaseType, string setSearchName)
    {
        Table SqlTable = new Table();
        string sUserName = StringFunctions.ConvertToDoubleQuotes(setUserName);
        string sSearchName = StringFunctions.ConvertToDoubleQuotes(setSearchName);

        string sDelete = "DELETE FROM UserSearch WHERE UserName = " + sUserName + " AND " +
                         "DatabaseType = " + setDatabaseType + " AND SearchName = " + sSearchName;

        // This removes every row of the named search at once. The in-memory list is left as it
        // was.
        var bSuccess = SqlTable.DeleteFromDatabase("UserSearch", sDelete);
    }

    public void Clear()
    {
        // Only the in-memory list is emptied. The database keeps its rows until SaveSearch or
        // DeleteSearch is called.
        mySearchList.Clear();
    }

    #region List Box

    public void Add(int setVariableIndex, string setCustomName, string setCriteria, string setQuery)
    {
        mySearchList.Add(new SearchList(setVariableIndex, setCustomName, setCriteria, setQuery));
    }

    /// <summary>
    /// The field is readonly, so the reference can't be replaced, but its contents can change.
    /// SearchList is a struct, so changing an entry means putting a new value into its slot.
    /// </summary>
    public readonly List<SearchList> mySearchList = new();

    public struct SearchList
    {
        public SearchList(int setVariableIndex, string setCustomName, string setCriteria, string setQuery)
        {
            VariableIndex = setVariableIndex;
            CustomName = setCustomName;
            Criteria = setCriteria;
            Query = setQuery;
        }

        public int VariableIndex { get; set; }

        public string CustomName { get; set; }

        public string Criteria { get; set; }

        public string Query { get; set; }
    }

    #endregion

    private readonly string sqlConnectString;
    private readonly DatabaseInit databaseInit = new();

    #region PART_NUMBER SearchType

    /// <summary>
    /// Part search types run from 0 to 12, with Custom set apart at 99.
    /// </summary>
    public const int SearchTypePart_None = 0;
    public const int SearchTypePart_PartNumber = 1;
    public const int SearchTypePart_AlternateKey = 2;
    public const int SearchTypePart_PartName = 3;
    public const int SearchTypePart_CustomerNumber = 4;
    public const int SearchTypePart_CustomerName = 5;
    public const int SearchTypePart_JobNumber = 6;
    public const int SearchTypePart_Estimator = 7;
    public const int SearchTypePart_Drawing = 8;
    public const int SearchTypePart_Revision = 9;
    public const int SearchTypePart_DateCreated = 10;
    public const int SearchTypePart_DateChanged = 11;
    public const int SearchTypePart_DateDue = 12;
    public const int SearchTypePart_Custom = 99;

    #endregion

    #region QUOTES SearchType

    /// <summary>
    /// Quote types reuse the same numbers as part types with other meanings. For example, 1 is
    /// PartNumber in one set and QuoteNumber in the other, so a value alone does not show which set
    /// it belongs to.
    /// </summary>
    public const int SearchTypeQuote_None = 0;
    public const int SearchTypeQuote_QuoteNumber = 1;
    public const int SearchTypeQuote_CustomerNumber = 2;
    public const int SearchTypeQuote_CustomerName = 3;
    public const int SearchTypeQuote_DateQuote = 4;
    public const int SearchTypeQuote_DateDue = 5;
    public const int SearchTypeQuote_Custom = 99;

    #endregion
}
