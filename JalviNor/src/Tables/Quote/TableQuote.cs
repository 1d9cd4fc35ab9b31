using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables.Quote;

public class TableQuote
{
    #region Common Members

    private readonly string sqlConnectString;

    private readonly Table table = new Table();

    private readonly DatabaseInit databaseInit = new DatabaseInit();

    public TableQuote()
    {
        sqlConnectString = databaseInit.BuildDatabaseConnectionSql("<connection-string>");
    }

    #endregion

    #region Public Members

    // holds the data from the database search list
    public readonly List<SearchList> mySearchList = new List<SearchList>();

    public List<SearchList> MySearchList => mySearchList;

    public string ErrorMessage { get; private set; }

    /// <summary>
    ///     Get a list of search fields from the database
    /// </summary>
    /// <param name="setUserName">Current user name</param>
    /// <param name="setSearch">Text to search</param>
    /// <param name="setSearchCustom">Search a customer</param>
    /// <param name="setSearchExact">True if exact match</param>
    /// <param name="setIsAdvSearch">True if Adv Search</param>
    /// <returns>True on success</returns>
    public bool FillSearchList(string setUserName, string setSearch, string setSearchCustom, bool setSearchExact, bool setIsAdvSearch)
    {
        Cursor.Current = Cursors.WaitCursor;

        mySearchList.Clear();

        if (String.IsNullOrEmpty(setUserName))
        {
            ErrorMessage = "User name is empty";

            throw new Exception(ErrorMessage);
        }

        string searchClause;

        if (!setIsAdvSearch)
        {
            var searchValue = setSearch?.Replace("'", "''");

            searchClause = @"Where (QuoteNumber = '" + searchValue + @"' Or QuoteNumber like '%" + searchValue + @"%'";

            if (setSearchExact) { searchClause = @"Where (QuoteNumber = '" + searchValue + @"'"; }
        }
        else { searchClause = setSearch; }

        var selectColumns = @"CustomerNumber, CustomerName, QuoteNumber, DateDue";
        if (!String.IsNullOrEmpty(setSearchCustom))
        {
            selectColumns = @"CustomerNumber, CustomerName, QuoteNumber, DateDue";
        }

        var sqlQuery = @"Select Distinct " + selectColumns + @" From qViewQuoteSearch " + searchClause + @") " + setSearchCustom;

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            using var sqlCommand = new SqlCommand(sqlQuery, connection);

            connection.Open();

            using var sqlReader = sqlCommand.ExecuteReader();

            while (sqlReader.Read())
            {
                var quoteNumber = sqlReader["QuoteNumber"].ToString();

                var customerNumber = sqlReader["CustomerNumber"].ToString();

                var customerName = sqlReader["CustomerName"].ToString();

                var getValue = sqlReader["DateDue"];
                DateTime? dateDue = null;
                if (getValue != DBNull.Value)
                {
                    dateDue = Convert.ToDateTime(getValue);
                }

                mySearchList.Add(new SearchList(quoteNumber, customerNumber, customerName, dateDue));
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TableQuote", "FillSearchList", ex.Message);
        }

        Cursor.Current = Cursors.Default;

        return true;
    }

    /// <summary>
    ///     Gets the state of the quote for this iteration number
    /// </summary>
    /// <param name="setQuoteNumber">Quote number</param>
    /// <param name="setStateNormal">Normal Quote number</param>
    /// <param name="setStateWorking">Builder Quote Number</param>
    /// <param name="setLockFlag">Is this quote lock by a user</param>
    /// <param name="setLockedUser">Quote locked by this User</param>
    /// <returns>True when done</returns>
    public bool GetQuoteState(string setQuoteNumber, out bool setStateNormal, out bool setStateWorking, out bool setLockFlag, out string setLockedUser)
    {
        setStateNormal = false;
        
        setStateWorking = false;

        setLockFlag = false;

        setLockedUser = "";

        var quoteNumber = StringFunctions.ConvertToDoubleQuotes(setQuoteNumber);

        var sqlQuery = @"Select Distinct * From TableQuote Where QuoteNumber = " + quoteNumber + Utils.ValueSqlEnd;

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            using var sqlCommand = new SqlCommand(sqlQuery, connection);

            connection.Open();

            using var sqlReader = sqlCommand.ExecuteReader();

            while (sqlReader.Read())
            {
                var state = Convert.ToInt16(sqlReader["State"]);

                switch (state)
                {
                    case 0:

                        setStateNormal = true;

                        break;

                    case 1:

                        setStateWorking = true;

                        break;
                }

                setLockFlag = Convert.ToBoolean(sqlReader["Lock"]);
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TableQuote", Utils.IdErrorMsg, ex.Message);
            return false;
        }

        return true;
    }

    /// <summary>
    ///     Copy a quote and create a new iteration of the quote
    /// </summary>
    /// <param name="setQuoteNumberFrom">Old Quote Number</param>
    /// <param name="setStateFrom">Old State number for the search</param>
    /// <param name="setQuoteNumberTo">New Quote Number</param>
    /// <param name="setStateTo">New State for the new iteration</param>
    /// <returns>True if successful</returns>
    public bool Copy(string setQuoteNumberFrom, int setStateFrom, string setQuoteNumberTo, int setStateTo)
    {
        if (GetSqlCount(setQuoteNumberFrom, setStateFrom) == 0)
        {
            ErrorMessage = "Original data to copy does not exist";
            return false;
        }

        if (setStateFrom != setStateTo && GetSqlCount(setQuoteNumberTo, setStateTo) > 0)
        {
            ErrorMessage = "New Quote Number iteration already exists";
            return false;
        }

        try
        {
            using var connection = new SqlConnection(sqlConnectString);

            using var sqlCommand = new SqlCommand("InsertQuote", connection);

            connection.Open();

            sqlCommand.CommandType = CommandType.StoredProcedure;

            // add a new parameter
            _ = sqlCommand.Parameters.Add(new SqlParameter("@OldQuoteNumber", setQuoteNumberFrom));

            _ = sqlCommand.Parameters.Add(new SqlParameter("@NewQuoteNumber", setQuoteNumberTo));

            _ = sqlCommand.Parameters.Add(new SqlParameter("@OldState", setStateFrom));

            _ = sqlCommand.Parameters.Add(new SqlParameter("@NewState", setStateTo));

            _ = sqlCommand.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TableQuote", "Copy", ex.Message);
            return false;
        }

        return true;
    }

    /// <summary>
    ///     Delete this Quote number
    /// </summary>
    /// <param name="setQuoteNumber">Quote number</param>
    /// <param name="setState">State of the quote</param>
    /// <returns>True on success</returns>
    public bool Delete(string setQuoteNumber, int setState)
    {
        // get status
        if (!GetQuoteState(setQuoteNumber, out var setStateNormal, out var setStateWorking, out var setLockFlag, out var setLockedUser)) { return false; }

        if (!setStateNormal)
        {
            ErrorMessage = "Quote does not exist" + setQuoteNumber + ".";
            return false;
        }

        if (setStateWorking)
        {
            ErrorMessage = "Can not Delete Quote because it is locked";
            return false;
        }

        if (setLockFlag || !String.IsNullOrEmpty(setLockedUser))
        {
            ErrorMessage = "Can not Delete Quote " + setQuoteNumber + " because it is locked by user " + setLockedUser + ".";
            return false;
        }

        var quoteValue = StringFunctions.ConvertToDoubleQuotes(setQuoteNumber);

        var whereClause = string.Format("Where QuoteNumber = {0} And State = {1}", quoteValue, setState);

        if (!table.DeleteFromDatabase("TableQuote", whereClause)) { return false; }

        return true;
    }

    /// <summary>
    ///     Get the number of records for this quote number and state
    /// </summary>
    /// <param name="setQuoteNumber">Quote number</param>
    /// <param name="setState">State number of the quote</param>
    /// <returns>Number of records found</returns>
    public int GetSqlCount(string setQuoteNumber, int setState)
    {
        var quoteValue = StringFunctions.ConvertToDoubleQuotes(setQuoteNumber);

        var whereClause = string.Format("Where QuoteNumber = {0} And State = {1}", quoteValue, setState);

        return Convert.ToInt16(table.GetSqlCount("TableQuote", whereClause));
    }
    #endregion

    #region Structure
    /// <summary>
    ///     Structure that holds all the data that we are going to search for
    /// </summary>
    public struct SearchList
    {
        public SearchList(string setQuoteNumber, string setCustomerNumber, string setCustomerName, DateTime? setDateDue) : this()
        {
            QuoteNumber = setQuoteNumber;
            CustomerNumber = setCustomerNumber;
            CustomerName = setCustomerName;
            DateDue = setDateDue;
        }

        public string QuoteNumber { get; set; }

        public string CustomerNumber { get; set; }

        public string CustomerName { get; set; }

        public DateTime? DateDue { get; set; }
    }
    #endregion
}
